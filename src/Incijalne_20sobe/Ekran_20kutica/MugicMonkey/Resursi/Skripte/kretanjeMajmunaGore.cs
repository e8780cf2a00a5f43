using UnityEngine;

//Catch the Cake: majmun hoda levo-desno i okrece se na granicama; stoji dok je igra pauzirana, gotova ili u
//tutorijalu, i kad ga granica zaustavi (GranicaLevo/GranicaDesno)
public class kretanjeMajmunaGore : MonoBehaviour
{
	public float brzina = 2f;
	bool kreceSe = true;
	float smer = 1f;

	void Update()
	{
		if (!kreceSe || kontrolaMajmuni.pauza || kontrolaMajmuni.krajIgre || kontrolaMajmuni.tutorijal)
			return;
		transform.Translate(Vector3.right * smer * brzina * Time.deltaTime);
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.name.Contains("Granica"))
			smer = -smer;
	}

	public void Stopiraj()
	{
		kreceSe = false;
	}

	public void NastaviKretnju()
	{
		kreceSe = true;
	}
}
