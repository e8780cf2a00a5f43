using UnityEngine;

//na objektu "3SobaSpavaca2d", spavaca soba tutorijala (korak 8): lampa uspavljuje ljubimca dok mu se traka ne
//napuni (KontrolaEnergijaTut.SpavaTut), tada ga budi (ProbudiAvataraKadaSeNaspava) i trazi mu ime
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
