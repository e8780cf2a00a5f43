// Main scene, stickers part (issue 8): the stickers button, which opens the sticker album (scene 11) as
// KontrolaProtokaKrozEkrane.UpaliSobuStikeri does, and its badge with the number of unopened bags.
using UnityEngine;

public static partial class Scenes
{
	static partial void StickersEntry()
	{
		KontrolaProtokaKrozEkrane kpe = Host.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		GameObject dugme = new GameObject("StikeriSobaDugme");
		dugme.AddComponent<BoxCollider>();
		Host.OnClick(dugme, () => kpe.UpaliSobuStikeri());
		if (kpe.notifStikeri == null)
		{
			kpe.notifStikeri = new GameObject("NotifStikeri");
			kpe.notifStikeri.transform.SetParent(dugme.transform, false);
			kpe.notifStikeriText = new GameObject("NotifStikeriText").AddComponent<TextMesh>();
			kpe.notifStikeriText.transform.SetParent(kpe.notifStikeri.transform, false);
		}
	}
}
