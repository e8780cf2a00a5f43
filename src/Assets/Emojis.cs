using UnityEngine;

// Na objektu sa KontrolaNotifikacija: emotikoni koji idu ispred i iza teksta notifikacije, po broju poruke
// (cvor u Lokalizacija/Notifikacije/<jezik>).
public class Emojis : MonoBehaviour {

	// po broju iz KontrolaNotifikacija: 0-4 dugo nisi bio, 5-6 glad, 7-8 pospan, 9-10 probudio se, 13 nove stvari, 14-15 zubi,
	// 18-19 wc, 20-21 kupanje, 22-23 mini igre, 27-28 tocak, 30 oblacenje, 34-35 ponuda (ostali se ne zakazuju)
	public string[] preNotifikacije = new string[] {
		"\U0001F43E ", "\U0001F4C6 ", "\U0001F4C6 ", "\U0001F4C5 ", "\U0001F4C5 ", "\U0001F34E ", "\U0001F355 ", "\U0001F634 ", "\U0001F634 ",
		"\U0001F31F ", "\U0001F31F ", "", "", "\U0001F381 ", "\U0001F9B7 ", "\U0001F9B7 ", "", "", "\U0001F6BD ", "\U0001F6BD ",
		"\U0001F6C1 ", "\U0001F6C1 ", "\U0001F3AE ", "\U0001F3AE ", "", "", "", "\U0001F3A1 ", "\U0001F3A1 ", "", "\U0001F455 ", "", "", "",
		"\U0001F4B0 ", "\U0001F4B0 " };
	public string[] posleNotifikacije = new string[] {
		" \u2764\uFE0F", " \U0001F3E0", " \U0001F3E0", " \u2764\uFE0F", " \u2764\uFE0F", " \U0001F37D\uFE0F", " \U0001F37D\uFE0F", " \U0001F4A4", " \U0001F4A4",
		" \u2728", " \u2728", "", "", " \U0001F389", " \u2728", " \u2728", "", "", " \U0001F4A7", " \U0001F4A7",
		" \U0001FAE7", " \U0001FAE7", " \u2764\uFE0F", " \u2764\uFE0F", "", "", "", " \U0001F4B0", " \U0001F4B0", "", " \U0001F6CD\uFE0F", "", "", "",
		" \U0001F48E", " \U0001F48E" };

	public string VratiEmotikonePreNotifikacije(int id)
	{
		return id >= 0 && id < preNotifikacije.Length ? preNotifikacije[id] : string.Empty;
	}

	public string VratiEmotikonePosleNotifikacije(int id)
	{
		return id >= 0 && id < posleNotifikacije.Length ? posleNotifikacije[id] : string.Empty;
	}
}
