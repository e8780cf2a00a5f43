/*
 * Animates the wheel's spin and handles its buttons, reporting to tocakSrece. Enabling it starts
 * the spin coroutine and looping sound 138, and sets a five-second timer that presses Stop unless
 * the player already did. FixedUpdate raises the Animator speed up to 10 while spinning. After
 * Stop it lowers the speed each step until it reaches zero, and ZaustaviTocak then tells
 * tocakSrece the wheel has stopped. The light animations speed up and slow down along with the
 * wheel.
 */
using UnityEngine;
using System.Collections;

public class wheeloffortune : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public Animator animTocka;
	public tocakSrece tocak;
	/// <summary>
	/// True from the end of PokreniTocak until ZaustaviTocak. The buttons use it to tell a spinning
	/// wheel from a stopped one.
	/// </summary>
	private bool okreciTocak;
	public float vremeZaustavljanja = 3.0f;
	private float vreme;
	public float brzina = 10;
	public float ubrzanje = 200;
	private float resetBrzina;
	/// <summary>
	/// True while the wheel accelerates. Stop, from a button or the timer, clears it to begin
	/// slowing down.
	/// </summary>
	private bool vrtiTocak = true;
	private string pom = string.Empty;
	public Transform strelica;
	
	public Animation lampiceGore;
	
	public Animation lampiceDole;
	/// <summary>
	/// Set by the player's Stop or Close press so that the timed automatic stop does nothing.
	/// </summary>
	private bool kliknuoStop;
	
	void OnEnable()
	{
		kliknuoStop = false;
		vrtiTocak = true;
		ResetujStanjeTocka();
		LampiceAnimacija(1);
		// PokreniTocak sets okreciTocak after 0.1 seconds, so the automatic stop at 5 seconds
		// normally finds the wheel spinning.
		StartCoroutine("PokreniTocak");
		KontrolaZvuka.kontrolaZvuka.PustiLoop(138);
		Invoke("KlikniStopUmestoNjega", 5.0f);
	}
	private void KlikniStopUmestoNjega()
	{
		if(!kliknuoStop)
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
			// Runs the same stop sequence as the Stop button: it swaps looping sound 138 for 139
			// and lets tocakSrece switch to button set 1.
			if(okreciTocak && vrtiTocak)
			{	
				vrtiTocak = false;
				tocak.KliknuoStop();
				KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(138);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk(139);
			}
		}
	}
	
	private void LampiceAnimacija(int stanje)
	{
		// All clips stop first so that only the requested state plays: 1 is spinning, 2 is idle
		// and 3 is collect. Any other value leaves all lights off.
		lampiceGore.Stop("LampiceTocakSeNeOkrece");
		lampiceDole.Stop("LampiceTocakSeNeOkrece");
		
		lampiceGore.Stop("LampiceTocakSeOkrece");
		lampiceDole.Stop("LampiceTocakSeOkrece");
		
		lampiceGore.Stop("LampiceKadTrebaKolektuje");
		lampiceDole.Stop("LampiceKadTrebaKolektuje2");
		
		if(stanje == 1)
		{
			lampiceGore.Play("LampiceTocakSeOkrece");
			lampiceDole.Play("LampiceTocakSeOkrece");
		}
		else if(stanje == 2)
		{
			lampiceGore.Play("LampiceTocakSeNeOkrece");
			lampiceDole.Play("LampiceTocakSeNeOkrece");
		}
		else if(stanje == 3)
		{
			lampiceGore.Play("LampiceKadTrebaKolektuje");
			lampiceDole.Play("LampiceKadTrebaKolektuje2");
		}
	}
	
	public void PodesiVremeZaustavljanja(float vreme)
	{
		vremeZaustavljanja = vreme;
	}
	
	void FixedUpdate()
	{
		if (okreciTocak)
		{
			if (!vrtiTocak)
			{
				// Each step lowers the speed by ubrzanje·deltaTime·brzina/5. With the defaults
				// that is 200·0.02·2 = 8, so a speed of 10 drops to 2 and then below zero on the
				// second step.
				animTocka.speed -= ubrzanje * Time.deltaTime * (brzina/5);
				
				// The lights slow by the wheel speed divided by 2500 each step, and once they
				// reach zero they snap back to speed 1.
				if(lampiceGore["LampiceTocakSeNeOkrece"].speed > 0)
				{
					lampiceGore["LampiceTocakSeNeOkrece"].speed -= animTocka.speed/2500;
					lampiceDole["LampiceTocakSeNeOkrece"].speed -= animTocka.speed/2500;
					
				}
				else
				{
					lampiceGore["LampiceTocakSeNeOkrece"].speed = 1;
					lampiceDole["LampiceTocakSeNeOkrece"].speed = 1;
				}
				
				if (animTocka.speed <= 0)
				{
					ZaustaviTocak();
				}
			}
			else
			{
				// Acceleration uses the full brzina, 200·0.02·10 = 40 per step with the defaults.
				// From 1 the speed jumps to 41 and is set to 10 on the next step.
				if (animTocka.speed < 10)
				{
					animTocka.speed += ubrzanje * Time.deltaTime * brzina;
				}
				else
				{
					animTocka.speed = 10;
				}
				
				// Light speed rises by the wheel speed divided by 1000 each step until it passes
				// 2.4.
				if(lampiceGore["LampiceTocakSeNeOkrece"].speed <= 2.4f)
				{
					lampiceGore["LampiceTocakSeNeOkrece"].speed += animTocka.speed/1000;
					lampiceDole["LampiceTocakSeNeOkrece"].speed += animTocka.speed/1000;
				}
				
			}
			vreme += Time.deltaTime;
		}
	}
	
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string	rez3dKamera= RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez3dKamera)
			{
				KlikNa2DObjekat(rez3dKamera);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		// Space refills the wheel fields with new random rewards.
		if (Input.GetKeyUp(KeyCode.Space))
		{
			tocak.ResetujPoljaZaPonovnoOkretanje();
		}
	}
	
	private void ProveriVideoReklame()
	{
		if( GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("sss");
		}
	}
	
	public void OdgledaoJeVideo()
	{
		tocak.OdgledaoJeVideo();
	}
	private void KlikNa2DObjekat(string arg)
	{
		// Watch works only when the wheel is stopped and an ad is flagged. Without a Komunikacija
		// object, the reset runs directly as if the video had been watched.
		if(arg.Contains("WatchDugme"))
		{
			if(!okreciTocak && Konstante.imaVideoReklame)
			{
				
				if( GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("tocakSrece");
				}
				else
				{
					OdgledaoJeVideo();
				}
			}
		}
		else if(arg.Contains("CloseDugme"))
		{
			// When the wheel is stopped, Close collects the prize and tries to leave. While the
			// wheel is accelerating, it acts as Stop.
			if(!okreciTocak)
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
				tocak.SakupiNagradu();
				tocak.IzadjiIzEkrana();
			}
			else if(okreciTocak && vrtiTocak)
			{
				kliknuoStop = true;
				KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
				vrtiTocak = false;
				tocak.KliknuoStop();
				KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(138);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk(139);
			}
		}
		else if(arg.Contains("StopDugme"))
		{
			// The press is recorded even when the wheel is not spinning yet, which cancels the
			// automatic stop.
			kliknuoStop = true;
			KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
			if(okreciTocak && vrtiTocak)
			{	
				
				vrtiTocak = false;
				tocak.KliknuoStop();
				KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(138);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk(139);
			}
		}
		else if(arg.Contains("CollectDugme"))
		{
			// Collect is ignored while the wheel spins.
			if(!okreciTocak)
			{
				tocak.SakupiNagradu();
			}
		}
	}
	
	/// <summary>
	/// Clears pokreniTocak, waits 0.1 seconds, then sets it to true, so the Animator sees it false
	/// before it turns true and spinning is marked.
	/// </summary>
	private IEnumerator PokreniTocak()
	{
		LampiceAnimacija(2);
		vreme = 0f;
		animTocka.speed = 1;
		animTocka.SetBool("pokreniTocak", false);
		yield return new WaitForSeconds(0.1f);
		animTocka.enabled = true;
		animTocka.SetBool("pokreniTocak", true);
		okreciTocak = true;
	}
	
	private void ZaustaviTocak()
	{
		okreciTocak = false;
		// Disabling the Animator keeps the pose from changing before tocakSrece reads the resting
		// angle.
		animTocka.enabled = false;
		strelica.localEulerAngles = Vector3.zero;
		
		
		tocak.StaoJeTocak();
		LampiceAnimacija(3);
	}
	
	private void ResetujStanjeTocka()
	{
		vreme = 0f;
		animTocka.enabled = true;
		animTocka.speed = 1;
		animTocka.SetBool("pokreniTocak", false);
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
			
		if (Physics.Raycast(ray, out hit, 30))
		{					
			GameObject obj = hit.transform.gameObject;
			return obj.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// On 0 it remembers the pressed object's name. The release always clears dugmePritisnuto on
	/// that remembered object.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
			
		}
		else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
			
		}
	}
}
