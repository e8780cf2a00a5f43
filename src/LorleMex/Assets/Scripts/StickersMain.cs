/*
 * Runs the sticker album. It keeps which stickers were obtained, placed and duplicated as int
 * arrays in PlayerPrefs, draws weighted bags of stickers, shows the opened bag, and lets a tap on
 * an obtained sticker stick it to its page. The first time every slot on a page is filled, it
 * grants a bag through SwitchScene and opens the special-reward or the page-completed dialog.
 * Awake picks the listed aspect ratio closest to the screen. Start loads the album and opens the
 * page the info dialog last showed.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickersMain : MonoBehaviour
{
	public enum AspecRatio
	{
		_9_16,
		_10_16,
		_9_15,
		_10_15,
		_3_4,
		_16_10,
	}
	/// <summary>
	/// This is static so other scripts can read the ratio chosen in Awake.
	/// </summary>
	public static AspecRatio myAspectRatio = AspecRatio._9_16;

	//redosled odredjuje cenu duplikata (25, 40, 80 novcica) i znak tipa
	public enum StickerType
	{
		Common,
		Epic,
		Rare,
	}

	[System.Serializable]
	public class Sticker
	{
		public string StickerName;
		public StickerType Type;
		public Sprite stickerImage;
		public bool newestSticker;
	}

	public List<Sticker> StickersList = new List<Sticker>();

	//za svaku slicicu mesto na strani: child 0 "whiteSquare" (prazno mesto), child 1 "Sticker (i)" (slicica)
	public Transform[] stickerSlots;
	/// <summary>
	/// Sticker i lives on page i / stickersPerPage; with 12 per page, sticker 13 is on page 1.
	/// </summary>
	public int stickersPerPage = 12;
	public GameObject[] pages;
	public Animator[] pageAnimators;
	/// <summary>
	/// A completed page listed here opens the special-reward dialog instead of the page-completed
	/// one.
	/// </summary>
	public int[] specialRewardPages = new int[] { 0, 2, 4, 5, 7 };

	public SwitchScene switchScene;
	public GameObject pageCompletedDialog;
	public GameObject SpecialRewardsDialog;

	public int stickersPerBag = 4;
	public GameObject OpenBagOfStickersObj;
	public Transform OpenedBagStickersParent;
	public OpenedStickerPositions[] OpenedBagPositions;

	int currentPage;
	/// <summary>
	/// This stays true while the bag screen remains active, so OtvoriKesicu runs only once each
	/// time the screen opens.
	/// </summary>
	bool kesicaOtvorena;
	int[] activeStickers;
	int[] placedStickers;

	void Awake()
	{
		float odnos = (float)Screen.width / Screen.height;
		// The order matches AspecRatio, so the winning index casts straight to the enum; a 0.7
		// screen is 0.033 from 10/15 and 0.05 from 3/4, so it picks _10_15.
		float[] odnosi = new float[] { 9f / 16f, 10f / 16f, 9f / 15f, 10f / 15f, 3f / 4f, 16f / 10f };
		int najblizi = 0;
		for (int i = 1; i < odnosi.Length; i++)
		{
			if (Mathf.Abs(odnosi[i] - odnos) < Mathf.Abs(odnosi[najblizi] - odnos))
			{
				najblizi = i;
			}
		}
		myAspectRatio = (AspecRatio)najblizi;
	}

	void Start()
	{
		InitializeAlbum(false);
		MoveToPage(PageInfoDialog.pageInfoNumber);
	}

	//ucitava album iz PlayerPrefs; sa novom kesicom izvlaci nove slicice (nove idu u album, vec dobijene u duplikate)
	public void InitializeAlbum(bool novaKesica)
	{
		int n = StickersList.Count;
		// Arrays are read at the current sticker count and default to 0, so a fresh install has
		// nothing obtained or placed.
		activeStickers = PlayerPrefsX.GetIntArray("activeStickers", 0, n);
		placedStickers = PlayerPrefsX.GetIntArray("placedStickers", 0, n);
		int[] duplicateStickers = PlayerPrefsX.GetIntArray("duplicateStickers", 0, n);

		if (novaKesica)
		{
			List<int> kesica = IzvuciKesicu();
			for (int i = 0; i < n; i++)
			{
				// Only the stickers just drawn are flagged newest, which clears the flags from any
				// earlier bag.
				StickersList[i].newestSticker = kesica.Contains(i);
			}
			foreach (int i in kesica)
			{
				if (activeStickers[i] == 0)
				{
					activeStickers[i] = 1;
				}
				else
				{
					duplicateStickers[i]++;
				}
			}
			PlayerPrefsX.SetIntArray("activeStickers", activeStickers);
			PlayerPrefsX.SetIntArray("duplicateStickers", duplicateStickers);
			PlayerPrefs.Save();
		}

		bool imaZaLepljenje = false;
		for (int i = 0; i < n && i < stickerSlots.Length; i++)
		{
			// The empty square stays until the sticker is placed, and the sticker shows once
			// obtained; only indexes present in both the list and the slots are drawn.
			stickerSlots[i].GetChild(0).gameObject.SetActive(placedStickers[i] == 0);
			stickerSlots[i].GetChild(1).gameObject.SetActive(activeStickers[i] > 0);
			stickerSlots[i].GetChild(1).GetComponent<SpriteRenderer>().sprite = StickersList[i].stickerImage;
			if (activeStickers[i] > 0 && placedStickers[i] == 0)
			{
				imaZaLepljenje = true;
			}
		}
		// This tells the main page whether any obtained sticker is still waiting to be placed.
		MainPageInterface.nemaStikere = !imaZaLepljenje;
	}

	List<int> IzvuciKesicu()
	{
		//Common 6, Rare 3, Epic 1
		int ukupno = 0;
		for (int i = 0; i < StickersList.Count; i++)
		{
			// Ten Common, three Rare and one Epic give a total weight of 60 + 9 + 1 = 70.
			ukupno += Tezina(StickersList[i].Type);
		}
		List<int> kesica = new List<int>();
		// Drawing stops at stickersPerBag distinct stickers or at the list size; a repeat is
		// simply drawn again, so a bag never holds the same sticker twice.
		while (kesica.Count < stickersPerBag && kesica.Count < StickersList.Count)
		{
			// With a list of Common, Rare, Epic (total 10), a draw of 7 goes 7-6=1, then 1-3=-2,
			// giving Rare; a draw of 9 goes 3, 0, -1, giving Epic.
			int broj = Random.Range(0, ukupno);
			for (int i = 0; i < StickersList.Count; i++)
			{
				broj -= Tezina(StickersList[i].Type);
				if (broj < 0)
				{
					if (!kesica.Contains(i))
					{
						kesica.Add(i);
					}
					break;
				}
			}
		}
		return kesica;
	}

	int Tezina(StickerType type)
	{
		if (type == StickerType.Common)
		{
			return 6;
		}
		else if (type == StickerType.Rare)
		{
			return 3;
		}
		return 1;
	}

	//ekran otvorene kesice: prikazuje slicice koje su izvucene
	void OtvoriKesicu()
	{
		InitializeAlbum(true);
		int pozicija = 0;
		for (int i = 0; i < OpenedBagStickersParent.childCount; i++)
		{
			// Children of the opened-bag parent follow sticker indexes, and the drawn stickers
			// fill the display positions in order.
			bool nova = i < StickersList.Count && StickersList[i].newestSticker;
			OpenedBagStickersParent.GetChild(i).gameObject.SetActive(nova);
			if (nova && pozicija < OpenedBagPositions.Length)
			{
				bool novaSlicica = false;
				// The StickerPlaced key is set the first time a sticker appears in a bag, so the
				// new badge shows only on that first draw.
				if (!PlayerPrefs.HasKey("StickerPlaced" + i.ToString()))
				{
					novaSlicica = true;
					PlayerPrefs.SetString("StickerPlaced" + i.ToString(), "aaa");
				}
				OpenedBagPositions[pozicija].gameObject.SetActive(true);
				OpenedBagPositions[pozicija].SetPosition(StickersList[i].Type, StickersList[i].StickerName, novaSlicica);
				pozicija++;
			}
		}
		// Unused positions are hidden; a bag of 3 leaves the fourth position off.
		for (int i = pozicija; i < OpenedBagPositions.Length; i++)
		{
			OpenedBagPositions[i].gameObject.SetActive(false);
		}
	}

	void ZalepiSlicicu(int index)
	{
		// Only a sticker that has been obtained and not yet placed can be stuck.
		if (activeStickers[index] == 0 || placedStickers[index] > 0)
		{
			return;
		}
		placedStickers[index] = 1;
		PlayerPrefsX.SetIntArray("placedStickers", placedStickers);
		// Reloading redraws the slots, so the placed sticker's empty square disappears.
		InitializeAlbum(false);

		int strana = index / stickersPerPage;
		// Any unplaced sticker on the page ends the check early; the last page may be shorter than
		// stickersPerPage.
		for (int i = strana * stickersPerPage; i < (strana + 1) * stickersPerPage && i < StickersList.Count; i++)
		{
			if (placedStickers[i] == 0)
			{
				return;
			}
		}
		// The PageCompleted key makes the page reward fire only once.
		if (!PlayerPrefs.HasKey("PageCompleted" + strana))
		{
			PlayerPrefs.SetString("PageCompleted" + strana, "aa");
			switchScene.DobioKesicu();
			if (System.Array.IndexOf(specialRewardPages, strana) >= 0)
			{
				SpecialRewardsDialog.SetActive(true);
			}
			else
			{
				pageCompletedDialog.SetActive(true);
			}
		}
		PlayerPrefs.Save();
	}

	//posle specijalne nagrade za stranu ostaje i obicna nagrada strane (kesica)
	public void ClosedSpecialRewardsDialog()
	{
		pageCompletedDialog.SetActive(true);
	}

	public void MoveToLeftPage()
	{
		if (currentPage > 0)
		{
			MoveToPage(currentPage - 1);
		}
	}

	public void MoveToRightPage()
	{
		if (currentPage < pages.Length - 1)
		{
			MoveToPage(currentPage + 1);
		}
	}

	void MoveToPage(int strana)
	{
		// The page is clamped so a stored page out of range opens the nearest valid one, and
		// pageInfoNumber follows so the info dialog describes the page shown.
		currentPage = Mathf.Clamp(strana, 0, pages.Length - 1);
		PageInfoDialog.pageInfoNumber = currentPage;
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i].SetActive(i == currentPage);
		}
		for (int i = 0; i < pageAnimators.Length; i++)
		{
			pageAnimators[i].SetBool("aktivan", i == currentPage);
		}
	}

	void Update()
	{
		if (OpenBagOfStickersObj.activeInHierarchy)
		{
			if (!kesicaOtvorena)
			{
				kesicaOtvorena = true;
				OtvoriKesicu();
			}
		}
		else
		{
			kesicaOtvorena = false;
		}

		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit) && hit.transform.name.StartsWith("Sticker ("))
			{
				for (int i = 0; i < stickerSlots.Length; i++)
				{
					// The hit is matched to a slot's sticker child to find the sticker's index.
					if (hit.transform == stickerSlots[i].GetChild(1))
					{
						ZalepiSlicicu(i);
						break;
					}
				}
			}
		}
	}
}
