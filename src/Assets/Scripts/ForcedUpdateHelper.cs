using UnityEngine;

// Na objektu Komunikacija: kad Android javi verziju igre (TrenutnaVerzijaIgre), poredi je sa najnovijom
// objavljenom; ako je starija, glavna scena pokazuje da je update dostupan (Konstante.imaUpdate).
public class ForcedUpdateHelper : MonoBehaviour {

	public int najnovijaVerzija = 1;

	public void InitializeUpdateCheck()
	{
		if (Konstante.trenutnaVerzijaIgre >= 0 && Konstante.trenutnaVerzijaIgre < najnovijaVerzija)
		{
			Konstante.imaUpdate = true;
		}
	}
}
