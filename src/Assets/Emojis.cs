using UnityEngine;

// Na objektu sa KontrolaNotifikacija: emotikoni koji idu ispred i iza teksta notifikacije, po broju poruke
// (cvor u Lokalizacija/Notifikacije/<jezik>).
public class Emojis : MonoBehaviour {

	// 0 dugo nisi bio, 1-4 dnevna soba, 5-8 kuhinja/kupatilo, 9-12 spavaca i podsetnici, 13+ ostalo
	public string[] preNotifikacije = new string[] {
		"\U0001F43E ", "\U0001F622 ", "\U0001F622 ", "\U0001F97A ", "\U0001F97A ", "\U0001F34E ", "\U0001F355 ", "\U0001F6BD ", "\U0001F6BD ",
		"\U0001F634 ", "\U0001F634 ", "\U0001F31F ", "\U0001F31F ", "\U0001F381 ", "\U0001F6C1 ", "\U0001F6C1 ", "", "", "\U0001F9B7 ", "\U0001F9B7 ",
		"\U0001F9FC ", "\U0001F9FC ", "\U0001F4C5 ", "\U0001F4C5 ", "", "", "", "\U0001F4C6 ", "\U0001F4C6 ", "", "\U0001F4B0 ", "", "", "",
		"\U0001F455 ", "\U0001F455 " };
	public string[] posleNotifikacije = new string[] {
		" \u2764\uFE0F", " \U0001F3E0", " \U0001F3E0", " \U0001F3E0", " \U0001F3E0", " \U0001F37D\uFE0F", " \U0001F37D\uFE0F", " \U0001F4A7", " \U0001F4A7",
		" \U0001F4A4", " \U0001F4A4", " \u2728", " \u2728", " \U0001F389", " \U0001F6BF", " \U0001F6BF", "", "", " \u2728", " \u2728",
		" \U0001FAE7", " \U0001FAE7", " \u2764\uFE0F", " \u2764\uFE0F", "", "", "", " \u2764\uFE0F", " \u2764\uFE0F", "", " \U0001F48E", "", "", "",
		" \U0001F6CD\uFE0F", " \U0001F6CD\uFE0F" };

	public string VratiEmotikonePreNotifikacije(int id)
	{
		return id >= 0 && id < preNotifikacije.Length ? preNotifikacije[id] : string.Empty;
	}

	public string VratiEmotikonePosleNotifikacije(int id)
	{
		return id >= 0 && id < posleNotifikacije.Length ? posleNotifikacije[id] : string.Empty;
	}
}
