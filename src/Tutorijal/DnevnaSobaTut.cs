/*
 * Handles input in the tutorial's living room, matching each click by the name of the object its
 * ray hits. Escape skips the tutorial unless an ad or a dialog is showing. Hitting the belly or
 * head collider stops the waiting petting coroutine, starts the tickle animation and adds energy
 * through KontrolaEnergijaTut. The kitchen button plays a sound and opens the kitchen.
 */
using UnityEngine;

//dnevna soba tutorijala (korak 1): mazenje puni traku dnevne sobe, pa se pali dugme za kuhinju
//(KontrolaEnergijaTut.Mazenje -> UpaliDugmeKuhinja); ono vodi u kuhinju (korak 3)
public class DnevnaSobaTut : MonoBehaviour
{
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaAnimacijaTut animacije;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.Chartboost && !Konstante.dialogActive)
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
		// A press casts through MainCamera and a release through HudCamera. On frames with
		// neither, the name is empty and none of the checks below match.
		string pogodak = Input.GetMouseButtonDown(0) ? Raycast(MainCamera) : Input.GetMouseButtonUp(0) ? Raycast(HudCamera) : string.Empty;
		if (pogodak == "StomakKol" || pogodak == "GlavaKol")
		{
			kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();
			animacije.PoceoGolicanje();
			energije.Mazenje();
		}
		else if (pogodak == "KuhinjaSobaDugme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		}
	}

	private string Raycast(Camera kamera)
	{
		RaycastHit hit;
		// Returns the name of the first collider hit within 30 units, or an empty string on a
		// miss.
		return Physics.Raycast(kamera.ScreenPointToRay(Input.mousePosition + Vector3.forward * 4.71f), out hit, 30) ? hit.transform.name : string.Empty;
	}
}
