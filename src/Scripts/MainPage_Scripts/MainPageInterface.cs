/*
 * Chooses which of two buttons flashes, through the treperiDugme Animator bool, from the static
 * nemaStikere flag and the saved NeotvoreniStikeri count, which defaults to 1. OnEnable and
 * ProveriDugmice apply the same rule, so callers can refresh the buttons after the count or the
 * flag changes.
 */
using UnityEngine;

public class MainPageInterface : MonoBehaviour {

	public static bool nemaStikere = false;
	public Animator otvoriKesicu;
	public Animator otvoriShop;

	void OnEnable(){

		int pom = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);

		// With nemaStikere set, a positive count flashes the open button and anything else flashes
		// the shop button. With it unset, neither button flashes.
		if (pom > 0 && nemaStikere) {
			//ima neotvorenih kesica
			Debug.Log("Ima kesice");
			otvoriKesicu.SetBool("treperiDugme",true);
			otvoriShop.SetBool("treperiDugme",false);

		}else if (nemaStikere){
			//nema neotvorenih kesica i kupovina je potrebna
			Debug.Log("nema kesice");
			otvoriKesicu.SetBool("treperiDugme",false);
			otvoriShop.SetBool("treperiDugme",true);

		}else{

			otvoriKesicu.SetBool("treperiDugme",false);
			otvoriShop.SetBool("treperiDugme",false);		
		}


	}

	public void ProveriDugmice(){

		int pom = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);

		if (pom > 0 && nemaStikere) {
			//ima neotvorenih kesica
			Debug.Log("Ima kesice");
			otvoriKesicu.SetBool("treperiDugme",true);
			otvoriShop.SetBool("treperiDugme",false);
			
		}else if (nemaStikere){
			//nema neotvorenih kesica i kupovina je potrebna
			Debug.Log("nema kesice");
			otvoriKesicu.SetBool("treperiDugme",false);
			otvoriShop.SetBool("treperiDugme",true);
			
		}else{
			
			otvoriKesicu.SetBool("treperiDugme",false);
			otvoriShop.SetBool("treperiDugme",false);		
		}


	}
}
