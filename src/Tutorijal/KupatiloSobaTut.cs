/*
 * Handles input while the tutorial bathroom is active, using the same press-and-release pattern as
 * the kitchen: hits are raycast from both cameras and compared by name. A press that hits no HUD
 * object lets a matching 3D release count as a 3D click. Clicking the object named WC_Znak sets
 * step 6 and switches to room 4, once per component instance. HUD clicks on the bedroom and skip
 * buttons are passed to KontrolaProtokaKrozEkraneTut.
 */
using UnityEngine;

public class KupatiloSobaTut : MonoBehaviour
{
    public KontrolaAnimacijaTut animacije;
    public PodesavanjeModela podModela;
    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;


    public GameObject AktivnoDugmeZaSobu;

    private string rez2dKamera;
    private string rez3dKamera;

    private bool OnemoguciKlik = false;
    private bool drziPristisnuto = false;
    private float Sirina;


    public GameObject znakZaWc;

    /// <summary>
    /// One-shot flag: the first enable makes the sign blink, and every later enable turns blinking
    /// off.
    /// </summary>
    private bool aktivirajZnak = true;
		/// <summary>
		/// Lets the WC_Znak click advance the tutorial only once; Start sets it again for each new
		/// instance.
		/// </summary>
		private bool jednomPisajUTutorijal = true;
    private string pom = string.Empty;



    private void PodesiModelIKameru()
    {
        PodesiModel();
    }

	void PodesiModel()
	{
		podModela.PodesiModelKupatilo();
	}

    void PodesiZnak()
    {
        if (aktivirajZnak)
        {
            aktivirajZnak = false;
            znakZaWc.transform.GetComponent<Animator>().SetBool("TrepkajZnak", true);
        }
        else
        {
            znakZaWc.transform.GetComponent<Animator>().SetBool("TrepkajZnak", false);
        }


    }

    void OnEnable()
    {
        PodesiModelIKameru();

        RenderSettings.ambientLight = Color.white;
        AktivnoDugmeZaSobu.SetActive(true);
        PodesiZnak();
    }

    void OnDisable()
    {
        if (AktivnoDugmeZaSobu != null)
        {
            if (AktivnoDugmeZaSobu.activeInHierarchy)
            {
                AktivnoDugmeZaSobu.SetActive(false);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        Sirina = Screen.width;
				jednomPisajUTutorijal = true;
    }

    #region Update

    // Update is called once per frame
    void Update()
    {
		#region ulazi i IZADJI IZ TUTORIJALA
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(!Konstante.dialogActive)
			{
				kontrolaProtokaKrozEkrane.PreskociTutorijal();
			}
				
		}
		#endregion

        // Press and release share one if/else chain, so a frame that reports both handles only the
        // press.
        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            if (rez2dKamera != string.Empty)
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {

            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            string rez3d = RaycastFunct3DCamera(Input.mousePosition);

            drziPristisnuto = false;

            // A press that hit no HUD object is treated as a possible 3D click. If both press and
            // release hit nothing, KlikNa3DObjekat gets an empty name and matches nothing.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == rez3d)
                {
                    KlikNa3DObjekat(rez3d);
                }

            }
            else
            {
                if (rez2dKamera == rez2d)
                {
                    KlikNa2DObjekat(rez2d);
                }

                // Runs only on the HUD path and resets the button stored by the press.
                AnimacijaDugmeta(rez2dKamera, 1);
            }

        }


    }

    #endregion

    void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log(imeObjekta);
        // While Konstante.zabranaKlika is set, every 3D click here is ignored.
        if (!Konstante.zabranaKlika)
        {
            if (imeObjekta == "WC_Znak")
            {
                if(!drziPristisnuto)
                {
           				  if(jednomPisajUTutorijal)
          				  {
        							// Step 6 and its event are recorded before the room switch.
        							// The once-only flag is cleared before the sound plays and the
        							// room changes.
        							KontrolaProtokaKrozEkraneTut.stepTutorial=6;

        							if(GameObject.Find("Komunikacija")!=null)
        							{
        							   GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Tutorijal_Step_06_Otisla_Da_Pisha");
        							}
        							jednomPisajUTutorijal=false;
                            		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        							kontrolaProtokaKrozEkrane.UpaliSobuGdePisa();
						    }
                }
            }
        }


    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        if (imeObjekta == "SpavacaSobaDugme")
        {
           // UpaliSobuSpavacu sets step 8 and opens room 3.
           kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "SkipDugme")
        {
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
    }




    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // Press stores the name in pom; release resets the Animator on that stored object, not
            // on arg.
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }


    #region RaycastoviObjekata

    /// <summary>
    /// Returns the name of the first HUD collider within 30 units, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }

    }

    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;

        }
    }

    #endregion
}
