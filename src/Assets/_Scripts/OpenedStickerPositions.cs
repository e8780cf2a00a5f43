using UnityEngine;

public class OpenedStickerPositions : MonoBehaviour
{
	public TextMesh stickerName;
	//po jedan znak za svaki tip (Common, Epic, Rare)
	public GameObject[] types;
	public GameObject newSticker;

	public void SetPosition(StickersMain.StickerType type, string name, bool isNew)
	{
		stickerName.text = name;
		for (int i = 0; i < types.Length; i++)
		{
			types[i].SetActive(i == (int)type);
		}
		newSticker.SetActive(isNew);
	}
}
