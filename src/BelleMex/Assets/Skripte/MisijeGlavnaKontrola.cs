/*
 * Records mission progress in PlayerPrefs and marks a mission done once its progress reaches the
 * goal from Cilj. Each report goes through IspunjenZadatak, which uses one of three counting
 * rules: distinct parts, the longest catch row, or a running sum. The progress, the parts array
 * and the done flag of a mission all share the prefix built by Kljuc. For missions whose names end
 * in "_today", that prefix carries the current date, so those counts start over each day.
 */
using System;
using UnityEngine;

//napredak misija, u PlayerPrefs ("Misija"+broj); svaka se broji kako joj ime kaze
public class MisijeGlavnaKontrola : MonoBehaviour {

	/// <summary>
	/// Each Awake sets this, so callers reach the last instance to wake. OnDestroy clears it only
	/// while it still points to the destroyed instance, so a newer instance stays set.
	/// </summary>
	public static MisijeGlavnaKontrola kontrolaMisija;

	public enum imeZadatka {
		Mission0_Go_through_the_tutorial = 0,
		Mission3_Level_up_3_times = 3,
		Mission6_Cuddle_with_your_pet_for_10_seconds = 6,
		Mission7_Catch_30_cakes_in_a_row_in_Catch_the_Cake_game = 7,
		Mission9_Make_your_pet_repeat_what_you_say_10_times = 9,
		Mission13_Level_up_5_times = 13,
		Mission17_Catch_50_cakes_in_Catch_the_Cake_game = 17,
		Mission21_Make_your_pet_repeat_what_you_say_5_times = 21,
		Mission23_Cuddle_your_pet_for_5_seconds = 23,
		Mission28_Play_the_game_Draw_lines_5_times = 28,
		Mission29_Use_each_potion_once = 29,
		Mission34_Change_all_the_furniture_in_the_living_room_once = 34,
		Mission38_Play_the_game_Draw_lines_10_times = 38,
		Mission49_Catch_100_cakes_in_a_row_in_Catch_the_Cake_game = 49,
		Mission52_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times = 52,
		Mission57_Pet_your_little_monster_5_times_today = 57,
		Mission60_Catch_150_cakes_in_a_row_in_Catch_the_Cake_game = 60,
		Mission61_Take_a_picture_of_your_pet_in_every_room = 61,
		Mission67_Change_the_way_your_kitchen_looks_at_least_once = 67,
		Mission68_Cuddle_your_pet_10_times_today = 68,
		Mission73_Change_all_the_furniture_in_the_bedroom_at_least_once = 73,
		Mission78_Change_the_way_your_bathroom_looks_at_least_once = 78,
	}

	void Awake () {
		kontrolaMisija = this;
	}

	void OnDestroy () {
		if (kontrolaMisija == this) kontrolaMisija = null;
	}

	public void IspunjenZadatak (imeZadatka zadatak, int koliko) {
		IspunjenZadatak (zadatak, koliko, 0);
	}

	//deo: soba (0-3), napitak (0-2) ili kategorija namestaja, kod misija koje traze svaki deo jednom
	public void IspunjenZadatak (imeZadatka zadatak, int koliko, int deo) {
		// Once the done flag is set, later reports return here, so the stored progress stays at
		// the value that finished the mission.
		if (DaLiJeIspunjen (zadatak)) return;
		string kljuc = Kljuc (zadatak);
		int delova = BrojDelova (zadatak);
		if (delova > 0) {
			// A part outside 0 to delova-1 is dropped without touching progress.
			if (deo < 0 || deo >= delova) return;
			bool[] uradjeni = PlayerPrefsX.GetBoolArray (kljuc + "Delovi", false, delova);
			uradjeni [deo] = true;
			PlayerPrefsX.SetBoolArray (kljuc + "Delovi", uradjeni);
			// Progress is the number of distinct parts done, so reporting the same part twice
			// changes nothing. For example, rooms 0 and 2 for mission 61 give
			// [true,false,true,false], which is progress 2 toward a goal of 4.
			PlayerPrefs.SetInt (kljuc, Array.FindAll (uradjeni, x => x).Length);
		} else if (zadatak == imeZadatka.Mission49_Catch_100_cakes_in_a_row_in_Catch_the_Cake_game || zadatak == imeZadatka.Mission60_Catch_150_cakes_in_a_row_in_Catch_the_Cake_game) {
			//niz meri igra (nula na promasaj i na novu igru); ulov koji se javlja ga tek produzava, a pamti se najduzi niz
			PlayerPrefs.SetInt (kljuc, Math.Max (PlayerPrefs.GetInt (kljuc, 0), KretanjeBanana.brojPogodjenih + koliko));
		} else {
			PlayerPrefs.SetInt (kljuc, PlayerPrefs.GetInt (kljuc, 0) + koliko);
		}
		// The goal is checked after every kind of update. For the row missions, a stored best of
		// 30 with brojPogodjenih 0 and koliko 1 writes Max(30, 1) = 30, so only a longer row moves
		// progress toward 100 or 150.
		if (PlayerPrefs.GetInt (kljuc, 0) >= Cilj (zadatak)) {
			PlayerPrefs.SetInt (kljuc + "Ispunjen", 1);
			Debug.Log ("Ispunjena misija " + zadatak);
		}
	}

	public int VratiNapredak (imeZadatka zadatak) {
		return PlayerPrefs.GetInt (Kljuc (zadatak), 0);
	}

	public bool DaLiJeIspunjen (imeZadatka zadatak) {
		return PlayerPrefs.GetInt (Kljuc (zadatak) + "Ispunjen", 0) == 1;
	}

	//misije "today" se broje samo za danasnji dan
	static string Kljuc (imeZadatka zadatak) {
		string kljuc = "Misija" + (int)zadatak;
		// The date suffix in yyyyMMdd form puts each day's count and done flag under their own
		// keys.
		if (zadatak.ToString ().EndsWith ("_today")) kljuc += "_" + DateTime.Today.ToString ("yyyyMMdd");
		return kljuc;
	}

	/// <summary>
	/// A count above 0 marks a mission that needs each of that many parts once; 0 marks a counted
	/// mission.
	/// </summary>
	static int BrojDelova (imeZadatka zadatak) {
		switch (zadatak) {
		case imeZadatka.Mission29_Use_each_potion_once: return 3;
		case imeZadatka.Mission61_Take_a_picture_of_your_pet_in_every_room: return 4;
		case imeZadatka.Mission34_Change_all_the_furniture_in_the_living_room_once: return 5;
		case imeZadatka.Mission73_Change_all_the_furniture_in_the_bedroom_at_least_once: return 5;
		}
		return 0;
	}

	//koliko puta (ili delova) trazi misija; pozivaoci misija 6, 7 i 23 sami mere sekunde i niz, pa jave jednom
	public static int Cilj (imeZadatka zadatak) {
		switch (zadatak) {
		case imeZadatka.Mission3_Level_up_3_times: return 3;
		case imeZadatka.Mission9_Make_your_pet_repeat_what_you_say_10_times: return 10;
		case imeZadatka.Mission13_Level_up_5_times: return 5;
		case imeZadatka.Mission17_Catch_50_cakes_in_Catch_the_Cake_game: return 50;
		case imeZadatka.Mission21_Make_your_pet_repeat_what_you_say_5_times: return 5;
		case imeZadatka.Mission28_Play_the_game_Draw_lines_5_times: return 5;
		case imeZadatka.Mission38_Play_the_game_Draw_lines_10_times: return 10;
		case imeZadatka.Mission49_Catch_100_cakes_in_a_row_in_Catch_the_Cake_game: return 100;
		case imeZadatka.Mission52_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times: return 15;
		case imeZadatka.Mission57_Pet_your_little_monster_5_times_today: return 5;
		case imeZadatka.Mission60_Catch_150_cakes_in_a_row_in_Catch_the_Cake_game: return 150;
		case imeZadatka.Mission68_Cuddle_your_pet_10_times_today: return 10;
		}
		int delova = BrojDelova (zadatak);
		// Missions missing from the switch need a single report or all of their parts. For
		// example, Mission0 and Mission67 give 1, while Mission34 gives 5.
		return delova > 0 ? delova : 1;
	}
}
