// Main scene, stickers part: the stickers button, which opens the sticker album (scene 11) as
// KontrolaProtokaKrozEkrane.UpaliSobuStikeri does (its badge of unopened bags is built with the scene, Scene2.cs).
using UnityEngine;

public static partial class Scenes
{
	static partial void StickersEntry()
	{
		// Looked up by name, so this must run after the main scene has created
		// KontrolaProtokaKrozEkrane.
		KontrolaProtokaKrozEkrane kpe = Host.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		GameObject dugme = new GameObject("StikeriSobaDugme");
		dugme.AddComponent<BoxCollider>();
		Host.OnClick(dugme, () => kpe.UpaliSobuStikeri());
	}
}
