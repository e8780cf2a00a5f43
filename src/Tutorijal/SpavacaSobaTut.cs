using UnityEngine;

// The tutorial's bedroom (step 8), on "3SobaSpavaca2d": the lamp puts the pet to sleep until its bar is full
// (KontrolaEnergijaTut.SpavaTut), which wakes it here (ProbudiAvataraKadaSeNaspava) and asks for its name.
public class SpavacaSobaTut : MonoBehaviour
{
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaAnimacijaTut animacije;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public GameObject nameYourPet;
	private string rez2dKamera = string.Empty;
	private bool spava;

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.Chartboost && !Konstante.dialogActive && !nameYourPet.activeSelf)
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = Raycast();
		}
		else if (Input.GetMouseButtonUp(0) && rez2dKamera == "Lampe" && Raycast() == rez2dKamera && !spava)
		{
			spava = true;
			KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
			animacije.PripremaSpavanja();
			energije.Invoke("SpavaTut", 5f);
		}
	}

	void ProbudiAvataraKadaSeNaspava()
	{
		animacije.NaspavaoSe();
		nameYourPet.SetActive(true);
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
