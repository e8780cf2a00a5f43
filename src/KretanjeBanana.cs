/*
 * Moves a thrown item and resolves it on its first trigger contact. KreciSe gives it an angle in
 * degrees, and FixedUpdate then moves it along that direction. A hit on a boundary ("Granica")
 * counts as a miss, or as a bomb hit on the boundary when a bomb is active. A hit on an upper or
 * lower monkey reports mission progress, raises the streak and asks the gameplay controller to hit
 * or shrink that monkey. In both cases the controller then chooses the next shot and the item
 * destroys itself. The static streak brojPogodjenih is shared by all instances and is reset on a
 * miss.
 */
using UnityEngine;

public class KretanjeBanana : MonoBehaviour {

    /// <summary>
    /// The starting value of 10 is replaced by 8 in Start.
    /// </summary>
    float Speed = 10f;
    bool kreni;
	float ugao;
    kontrolaEkrana upaliEkran;
    kontrolaMajmuni glavnaKontrola;
	public static int brojPogodjenih;
	
    void Start () 
	{
        if (GameObject.Find("EkraniMajmuni") != null)
        {
            upaliEkran = GameObject.Find("EkraniMajmuni").GetComponent<kontrolaEkrana>();
        }
        if (GameObject.Find("GamePlay") != null)
        {
            glavnaKontrola = GameObject.Find("GamePlay").GetComponent<kontrolaMajmuni>();
        }

        Speed = 8;
	}
	
	public void KreciSe(float arg)
	{
		ugao = arg;
		kreni = true;
	}
	
	void FixedUpdate () 
	{
		if(kreni)
		{
			// Both moves are in local space. At angle 90, cos is 0 and sin is 1, so the item goes
			// straight up at 8 units per second; at 0 it goes right.
			transform.Translate(Vector3.right * Speed * Mathf.Cos(Mathf.Deg2Rad * ugao) * Time.deltaTime);
			transform.Translate(Vector3.up * Speed * Mathf.Sin(Mathf.Deg2Rad * ugao) * Time.deltaTime);
		}
	}
	
    void OnTriggerEnter2D(Collider2D collider)
    {
		// Movement stops on any trigger. If the name matches neither branch, the item stays where
		// it is and is not destroyed.
		kreni = false;
        if(collider.gameObject.name.Contains("Granica"))
        {
			// Without a bomb, the streak resets and screen 1 is shown. With a bomb, the controller
			// handles the boundary hit.
			if(!kontrolaMajmuni.aktivnaBomba)
			{
				PromasenMajmun();
				UpaliEkran(1);
			}
			else //AKO HVATI GRANICU SA AKTIVNOM BOMBOM
			{
				glavnaKontrola.PogodjenaGranicaBombom();
			}
			glavnaKontrola.ProveriKojiJeSledeciMetak();
            Destroy(this.gameObject);
        }
        else if(collider.gameObject.name.Contains("MajmunGore") || collider.gameObject.name.Contains("MajmunDole"))
		{
			if(MisijeGlavnaKontrola.kontrolaMisija != null)	MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission17_Catch_50_cakes_in_Catch_the_Cake_game, 1);
			if(MisijeGlavnaKontrola.kontrolaMisija != null)	MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission49_Catch_100_cakes_in_a_row_in_Catch_the_Cake_game, 1);
			if(MisijeGlavnaKontrola.kontrolaMisija != null)	MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission60_Catch_150_cakes_in_a_row_in_Catch_the_Cake_game, 1);
			
			brojPogodjenih ++;
			
			// The check is for exactly 30, so this mission is reported once per streak; the count
			// keeps rising past 30.
			if(brojPogodjenih == 30)
				if(MisijeGlavnaKontrola.kontrolaMisija != null)	MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission7_Catch_30_cakes_in_a_row_in_Catch_the_Cake_game, 1);
			
			// An active bomb takes precedence over shrinking, and it also shows screen 1 after the
			// hit.
			if(kontrolaMajmuni.aktivnaBomba)
            {
				PogodjenMajmun(collider.gameObject.name);
				UpaliEkran(1);
            }
			else if(kontrolaMajmuni.aktivnoSmanjivanje)
			{
				SmanjiMajmuna(collider.gameObject.name);
			}
			else
			{
				PogodjenMajmun(collider.gameObject.name);
			}
			glavnaKontrola.ProveriKojiJeSledeciMetak();
            Destroy(this.gameObject);			
		}
    }
	
	void SmanjiMajmuna (string arg)
	{
		glavnaKontrola.SmanjiMajmuna(arg);
	}
	
	void PogodjenMajmun (string arg)
	{
		glavnaKontrola.PogodjenMajmun(arg);
	}
	
	void PromasenMajmun ()
	{
		brojPogodjenih = 0;
	}
	
	void UpaliEkran (int arg)
	{
		upaliEkran.UpaliNoviEkran(arg);
	}
}
