/*
 * Revive prompt used for two screens, selected by prviEkran. Enabling it pauses the game, hides
 * the shake and calls ZaustaviZvuk(7); the second screen also registers itself as ekraniSvi[4] and
 * shows twice the round's coins. Declining, by NoDugme or Escape, on the first screen with more
 * than 49 coins opens missingBonus instead of ending the game; every other decline calls
 * ekrani.KrajIgreMajmuni. Accepting sends PustiVideoReklame when a video is available; otherwise
 * it shows a no-network toast only when offline.
 */
using UnityEngine;

public class ReviveEkranMajmuni : MonoBehaviour 
{
	[Header("Prvi Ekran")]
	public bool prviEkran;
	public GameObject missingBonus;
	
	[Header("Drugi Ekran")]
	public TextMesh brojKoinaBonus;
	
	[Header("Zajednicko")]
	public Camera HudCamera;
	string rez2dKamera, pom = string.Empty;
	public kontrolaEkrana ekrani;
	public kontrolaZvukaMajmuni pustiZvuk;
	public GameObject shakeEfekat;	
	
	void OnEnable ()
	{
		if(!prviEkran)
		{
			// Overwrites slot 4 so kontrolaEkrana refers to this second-screen instance.
			ekrani.ekraniSvi[4] = this.gameObject;
			// For example, 30 coins shows "+60".
			brojKoinaBonus.text = "+" + (kontrolaMajmuni.coinsBroj*2);
		}
		
		shakeEfekat.SetActive(false);
		if(pustiZvuk != null) pustiZvuk.ZaustaviZvuk(7);
		kontrolaMajmuni.pauza = true;
	}
	
	void OnDisable()
	{
	}
	
	void Update () 
	{		
		// This screen reacts to the key release, unlike the other screens, which use the key
		// press.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				if(!prviEkran)
				{
					ekrani.KrajIgreMajmuni();
				}
				else
				{
					// More than 49 means 50 or more: 50 coins opens missingBonus and hides this
					// screen, while 49 ends the game.
					if(kontrolaMajmuni.coinsBroj > 49)
					{
						missingBonus.SetActive(true);
						this.gameObject.SetActive(false);
					}
					else
					{
						ekrani.KrajIgreMajmuni();
					}
				}	
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			// Only names containing "Dugme" are animated; the release uses the name from the
			// press, so it clears the same button.
			if(rez2dKamera.Contains("Dugme"))
				AnimacijaDugmeta(rez2dKamera, 0);
		}	
		if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera.Contains("Dugme"))
				AnimacijaDugmeta(rez2dKamera, 1);
			
			// The click is dispatched after the animation is cleared, and only when press and
			// release hit the same name.
			if(rez2dKamera == rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}		
		}
	}
	
	void KlikNa2DObjekat (string imeObjekta)
	{
		if(imeObjekta == "NoDugme")
        {
			if(pustiZvuk != null) pustiZvuk.PustiZvuk(1);
			if(!prviEkran)
			{
				ekrani.KrajIgreMajmuni();
			}
			else
			{
				if(kontrolaMajmuni.coinsBroj > 49)
				{
					missingBonus.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					ekrani.KrajIgreMajmuni();
				}
			}
        }
        else if(imeObjekta == "YesDugme")
        {
			if(pustiZvuk != null) pustiZvuk.PustiZvuk(1);
			// With no video available and the network up, pressing Yes does nothing beyond the
			// sound.
			if(Konstante.imaVideoReklame)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
				}
			}
			else
			{
				if(!Konstante.ImaNet)
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
					}	
			}
        }
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{		
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
			
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray2dKamera = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray2dKamera, out hit, 30))
		{
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
}
