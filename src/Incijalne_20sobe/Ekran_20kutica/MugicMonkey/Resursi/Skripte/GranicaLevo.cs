/*
 * Handles the left-hand border in the same way. The first border contact by any monkey stops that
 * monkey through the static flag, and every contact then resumes the opposite monkey's movement.
 */
using UnityEngine;

public class GranicaLevo : MonoBehaviour {

	public kretanjeMajmunaGore majmunGore; 
	
	public kretanjeMajmunaDole majmunDole;

	void Start () {
	
	}

	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(!kontrolaMajmuni.prviUdario)
		{
			kontrolaMajmuni.prviUdario = true;
			if(collider.name.Contains("MajmunGore"))
			{
				majmunGore.Stopiraj();
			}
			else if(collider.name.Contains("MajmunDole"))
			{
				majmunDole.Stopiraj();
			}
		}
		
		// The name must match exactly here. Any other collider, including ones whose names only
		// contain "MajmunDole", restarts majmunGore.
		if(collider.name == "MajmunGore")
		{
			majmunDole.NastaviKretnju();
		}
		else
		{
			majmunGore.NastaviKretnju();
		}
	}
}
