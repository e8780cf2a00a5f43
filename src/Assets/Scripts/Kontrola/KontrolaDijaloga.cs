using UnityEngine;

public class KontrolaDijaloga : MonoBehaviour {


	
	// Referenca ka scripti sa animacijama
	public KontrolaAnimacija animacije;

	public GameObject[] dijaloziSvi ;	

	//zbog mini gamesa da mogu da ugase i osvetljenje u 3D delu
	public GameObject sve3D;
	

	/// <summary>
	/// Shows only the dialog at this index and hides the rest. With an out-of-range index every
	/// dialog is hidden and no sound plays.
	/// </summary>
	public void PrikaziDijalog(int dijalog) {
		//prikaži određeni dijalog
		
		for (int i = 0; i < dijaloziSvi.Length ; i++)
		{
			if (i == dijalog)
			{
				// Plays even when the slot is null, because the match is checked before the null
				// check.
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(20);
				
				if (dijaloziSvi[i] != null)
				{dijaloziSvi[i].SetActive(true);}
			}				
				else
					{
						if (dijaloziSvi[i] != null)
						{dijaloziSvi[i].SetActive(false);}
					}
		}
		
			
	}
    public void PrikaziDijalogBezGasenjaOstalih(int dijalog)
    {
        // No bounds check here, so an index outside the array throws. The other dialogs stay as
        // they are.
        if (dijaloziSvi[dijalog] != null)
            dijaloziSvi[dijalog].SetActive(true);
    }

	// Nestaju svi dijalozi
	public void UgasiDijaloge() 
	{
		for (int i = 0; i < dijaloziSvi.Length ; i++)
		{
			if (dijaloziSvi[i] != null){ dijaloziSvi[i].SetActive(false); }
		}
		// Always set back to 1, even if nothing had paused the game.
		Time.timeScale = 1;//VRACANJE SA BANERA NA IGRICU
        // sve3D must be assigned. Idle only plays while the 3D scene is visible and the avatar is
        // awake.
        if (sve3D.activeInHierarchy && !Konstante.spavaAvatar)
        {
           animacije.PustiIdle("gasenjeDijaloga");
        }
	}

    /// <summary>
    /// Unlike UgasiDijaloge, this leaves Time.timeScale and the avatar animation untouched.
    /// </summary>
    public void UgasiDijalogeIzKrpelja()
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if (dijaloziSvi[i] != null) { dijaloziSvi[i].SetActive(false); }
        }
    }

}
