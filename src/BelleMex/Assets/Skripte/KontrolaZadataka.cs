/*
 * Fills in the on-screen mission list. For each configured mission it writes its progress as
 * "done/goal" and sets the matching button to active or inactive. PodesiMisije does nothing while
 * the mission controller is missing, and it stops at the shorter of the mission and button arrays.
 */
using UnityEngine;

//spisak misija na ekranu: svako dugme pokazuje da li je njegova misija ispunjena i koliko je uradjeno od nje
public class KontrolaZadataka : MonoBehaviour {

	public static KontrolaZadataka kontrolaMisija;

	public MisijeGlavnaKontrola.imeZadatka[] zadaci = new MisijeGlavnaKontrola.imeZadatka[0];
	public DugmeZadatak[] dugmiciZadataka = new DugmeZadatak[0];
	public TextMesh[] napredakZadataka = new TextMesh[0];

	void Awake () {
		kontrolaMisija = this;
	}

	void OnDestroy () {
		if (kontrolaMisija == this) kontrolaMisija = null;
	}

	public void PodesiMisije () {
		if (MisijeGlavnaKontrola.kontrolaMisija == null) return;
		for (int i = 0; i < zadaci.Length && i < dugmiciZadataka.Length; i++) {
			// Three of five level-ups, for example, shows as "3/5".
			napredakZadataka [i].text = MisijeGlavnaKontrola.kontrolaMisija.VratiNapredak (zadaci [i]) + "/" + MisijeGlavnaKontrola.Cilj (zadaci [i]);
			if (MisijeGlavnaKontrola.kontrolaMisija.DaLiJeIspunjen (zadaci [i]))
				dugmiciZadataka [i].SetujAktivnoStanje (DugmeZadatak.StanjeSlajderaDugme.Aktivno);
			else
				dugmiciZadataka [i].SetujAktivnoStanje (DugmeZadatak.StanjeSlajderaDugme.Neaktivno);
		}
	}
}
