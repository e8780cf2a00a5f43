using UnityEngine;

// The tutorial's living room (step 1): stroking the pet fills the living-room bar, which brings up the kitchen
// button (KontrolaEnergijaTut.Mazenje -> UpaliDugmeKuhinja); that button leads to the kitchen (step 3).
public class DnevnaSobaTut : MonoBehaviour
{
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaAnimacijaTut animacije;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	private string rez2dKamera = string.Empty;

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.Chartboost && !Konstante.dialogActive)
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = Raycast();
			if (rez2dKamera == "StomakKol" || rez2dKamera == "GlavaKol")
			{
				kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();
				animacije.PoceoGolicanje();
				energije.Mazenje();
			}
		}
		else if (Input.GetMouseButtonUp(0) && rez2dKamera == "KuhinjaSobaDugme" && Raycast() == rez2dKamera)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		}
	}

	private string Raycast()
	{
		RaycastHit hit;
		if (Physics.Raycast(HudCamera.ScreenPointToRay(Input.mousePosition + Vector3.forward * 4.71f), out hit, 30)
			|| Physics.Raycast(MainCamera.ScreenPointToRay(Input.mousePosition + Vector3.forward * 4.71f), out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
