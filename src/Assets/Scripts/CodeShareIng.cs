using UnityEngine;

// Panel prodavnice za kovceg 1: moj kod (podeli ga) i unos koda prijatelja (proverava ga Firebase).
public class CodeShareIng : MonoBehaviour {

	public GameObject CodeShareIngEntercode;
	public GameObject CodeShareingCMyCode;
	public ShopZaCoinsEkran shopEkran;

	// Escape dok je panel otvoren: prodavnica ga ostavlja panelu (ShopZaCoinsEkran.Update), a panel se zatvara
	// posle svih Update-a da ga prodavnica ne bi u istom frejmu videla zatvorenog i izasla iz prodavnice.
	void LateUpdate()
	{
		if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.Chartboost)
		{
			Zatvori();
		}
	}

	public void Zatvori()
	{
		shopEkran.UgasiCodeShareingDeo();
		shopEkran.SendMessage("UpaliShopZaKovcege");
	}
}
