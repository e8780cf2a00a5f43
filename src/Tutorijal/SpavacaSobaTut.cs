using UnityEngine;

// The tutorial's bedroom (step 8), on "3SobaSpavaca2d": the lamp puts the pet to sleep until its bar is full
// (KontrolaEnergijaTut.SpavaTut), which wakes it here (ProbudiAvataraKadaSeNaspava) and asks for its name.
public class SpavacaSobaTut : MonoBehaviour
{
	public Camera MainCamera;
	public KontrolaAnimacijaTut animacije;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public GameObject nameYourPet;
	private bool spava;

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.Chartboost && !Konstante.dialogActive && !nameYourPet.activeSelf)
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
		RaycastHit hit;
		if (Input.GetMouseButtonUp(0) && !spava && Physics.Raycast(MainCamera.ScreenPointToRay(Input.mousePosition + Vector3.forward * 4.71f), out hit, 30)
			&& hit.transform.name == "Lampe")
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
}
