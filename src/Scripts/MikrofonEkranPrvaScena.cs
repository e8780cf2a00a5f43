/*
 * Shows a screen whose two buttons, OkDugme and xDugme, both start the same coroutine. That
 * coroutine briefly opens the first microphone, plays the dugme sound, then activates loader and
 * deactivates this object. A press over nothing is ignored entirely: rez stays empty, so no press
 * animation runs and the release branch is skipped.
 */
using UnityEngine;
using System.Collections;

public class MikrofonEkranPrvaScena : MonoBehaviour 
{
	public Camera hudCamera;
	public AudioSource dugme;
	public GameObject loader;
	private string rez=string.Empty;
	private string pom=string.Empty;
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty)
			{
				AnimacijaDugmeta(rez,0);
			}
			
			
		}
		else if(Input.GetMouseButtonUp(0) && rez!=string.Empty)
		{
			string p=RaycastFunct(Input.mousePosition);
			
			// A click needs press and release to hit the same name; dragging off the button still
			// runs its release animation below.
			if(string.Compare(rez, p)==0)
			{
				if(string.Compare(p, "OkDugme")==0)
					StartCoroutine("UcitajScenu");
				else if(string.Compare(p, "xDugme")==0)
					StartCoroutine("UcitajScenu");
			}
			AnimacijaDugmeta(rez,1);
		}
	}
	
	private IEnumerator UcitajScenu()
	{
		yield return new WaitForSeconds(0.1f);
		if(Microphone.devices.Length>0)
		{
			string selectedDevice=Microphone.devices[0].ToString();
			// Records into a looping 10-second clip at 44100 Hz. The while loop yields each frame
			// until the device reports a position past 0, then the clip is played, stopped and the
			// device closed.
			GetComponent<AudioSource>().clip = Microphone.Start(selectedDevice, true,10,44100);
			while(!(Microphone.GetPosition(selectedDevice)>0))
				yield return null;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().Stop();
			Microphone.End(selectedDevice);
		}
		dugme.Play();
		yield return new WaitForSeconds(0.5f);
		PokreniScenu();
		// Runs after loader is active; deactivating this object also ends this screen's input
		// handling.
		gameObject.SetActive(false);
	}
	
	private void PokreniScenu()
	{
		Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
		loader.SetActive(true);
		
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
	
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = hudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);		
		if (Physics.Raycast(ray, out hit, 30f)) {					
			return hit.transform.name;
		}
		
		return "";
	}
}
