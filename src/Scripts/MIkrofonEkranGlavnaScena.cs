/*
 * Handles a dialog whose xDugme and OkDugme buttons both close every dialog via UgasiSveDijaloge,
 * with an interface sound on each click. It keeps Konstante.dialogActive true while enabled and
 * has no Escape handling. Press and release are matched by raycasting from HudCamera: a click
 * counts only when both hit an object of the same name. The Animator bool dugmePritisnuto is set
 * on press and cleared on release.
 */
using UnityEngine;

public class MIkrofonEkranGlavnaScena : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	private string pom=string.Empty;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	// Use this for initialization
	void Start () {

	}
	
	void OnEnable()
	{
		Konstante.dialogActive=true;
	}
	void OnDisable()
	{
		Konstante.dialogActive=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string pom=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==pom)
			{
				KlikNa2DObjekat(pom);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		
		
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		
		
		
		if(imeObjekta=="xDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
		}
		//TU SE ODGOVARA NA 2D INTERFEJS
		else if(imeObjekta=="OkDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
			
		}
		
	}
	
	
	//TU SE ANNIMIRA BOJA DUGMETA KOD PRITISKA MENJA SA PUSTENO NA PRITISNUTO
	private void AnimacijaDugmeta(string arg, int on)
	{
		
		if(on==0)
		{	
			pom=arg;
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// The ray is built from the pointer position with its z offset by 4.71 and tested up to 30
		// units. The hit transform's name is returned, or an empty string on a miss.
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);		
		if (Physics.Raycast(ray, out hit, 30f)) {					
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
