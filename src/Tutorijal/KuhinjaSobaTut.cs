/*
 * Handles input while the tutorial kitchen is active. Each press and release is raycast from the
 * HUD and main cameras and resolved by the name of the object hit. A press on an object whose name
 * contains Hrana starts a drag: the item follows the pointer and the avatar's head animator tracks
 * it. On release the food is eaten if it ended close enough to the mouth; otherwise it returns to
 * its start. Other HUD objects count as clicked only when press and release hit the same name, and
 * the bathroom and skip buttons hand control back to KontrolaProtokaKrozEkraneTut.
 */
using UnityEngine;

public class KuhinjaSobaTut : MonoBehaviour
{
    public KontrolaAnimacijaTut animacije;
    public PodesavanjeModela podModela;
    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaEnergijaTut energije;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

    public GameObject AktivnoDugmeZaSobu;

	public GameObject buubleKuhinja;

    /// <summary>
    /// Name of the HUD object hit on the last press, or empty. It is compared with the release hit
    /// to decide whether a click happened.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;
    private float Sirina;

    /// <summary>
    /// True from a press on food until the next release. While it is true, Update moves hranaJedna
    /// and keeps razdaljinaOdUsta current.
    /// </summary>
    private bool poceoHrana = false;
    private Vector3 pocetnaPozHrana;
    /// <summary>
    /// Distance in the x/y plane from the mouth point to the pointer. Update computes it each
    /// frame, and ZavrshioJeHranu reads the last value on release.
    /// </summary>
    private float razdaljinaOdUsta;
    private Transform hranaJedna;

    public Transform pozicijaUsta;
    public Animator avatarAnim;

    private bool neceDaJede = false;
    private bool prekoGranice = false;
    private float brzinaKretanja;
    private float granica = 1;
    /// <summary>
    /// Name stored by AnimacijaDugmeta on press, so that the release resets the same button.
    /// </summary>
    private string pom = string.Empty;



    void OnEnable()
    {

        RenderSettings.ambientLight = Color.white;
        PodesiModelIKameru();
        AktivnoDugmeZaSobu.SetActive(true);


    }

    private void PodesiModelIKameru()
    {
        PodesiModel();
    }

	void PodesiModel()
	{
		podModela.PodesiModelKuhinja();
	}

    void OnDisable()
    {
        // If the room is left mid-drag, the food is put back and the drag flag cleared. This keeps
        // it from sitting at the old pointer position when the room is reopened.
        if (poceoHrana == true)
        {
            poceoHrana = false;
            hranaJedna.position = pocetnaPozHrana;
        }

        StopCoroutine("ZvukNaHranu");
        StopCoroutine("IspitajDaLiJeKlik");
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
    }

    #region Update

    // Update is called once per frame
    void Update()
    {

        #region ulazi i IZADJI IZ TUTORIJALA
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape first dismisses whatever the Konstante.Chartboost flag reports as open. It
			// skips the tutorial only when neither that nor a dialog is active.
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

        #region Mousee pritisnut

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            

            // Called even when the press hit nothing, with an empty name.
            AnimacijaDugmeta(rez2dKamera, 0);

			if(rez2dKamera != string.Empty)
            if (rez2dKamera.Contains("Hrana"))
            {
				buubleKuhinja.SetActive(false);

                // The hit name is looked up globally with GameObject.Find, so food items need
                // unique names.
                hranaJedna = GameObject.Find(rez2dKamera).transform;
                pocetnaPozHrana = hranaJedna.position;
                poceoHrana = true;
                PoceoJeHranu();
            }
        }

        #endregion Mousee pritisnut

        if (poceoHrana == true)
        {

            Vector3 vec = hranaJedna.position;

            // Places the item under the pointer, 10 units in front of the HUD camera, every frame.
            hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

            // pocetak GLAVA HEAD

            #region Rotiranje glave prima mis kada je hrana aktivna
            Vector2 posLica = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 mousePosition = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 pozMisa = new Vector2(mousePosition.x, mousePosition.y);
            float loc_x = pozMisa.x - posLica.x;
            float loc_y = pozMisa.y - posLica.y;
            razdaljinaOdUsta = Vector2.Distance(posLica, pozMisa);
            // Offsets are divided by 1.5 and the horizontal one is negated. A pointer 0.75 right
            // of and 0.75 above the mouth gives -0.5 horizontally and 0.5 vertically.
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", loc_x / -1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno", loc_y / 1.5f);
            #endregion Rotiranje glave prima mis kada je hrana aktivna 

            // kraj GLAVA HEAD

        }


        if (Input.GetMouseButtonUp(0))
        {

            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            string rez3d = RaycastFunct3DCamera(Input.mousePosition);

            // A drag always ends on release, wherever the pointer is. The click path runs only
            // when no drag was active.
            if (poceoHrana == true)
            {
                ZavrshioJeHranu();
                poceoHrana = false;

            }
            else
            {
                // A click needs a non-empty press hit equal to the release hit; pressing one
                // button and releasing on another does nothing.
                if (rez2dKamera == string.Empty || rez2dKamera != rez2d)
                {
                }
                else
                {
                    if (rez2dKamera == rez2d)
                    {
                        KlikNa2DObjekat(rez2d);
                    }
                }
            }
            // Resets the button stored in pom at press time, so it is released even if the pointer
            // moved off it.
            AnimacijaDugmeta(rez2dKamera, 1);
        }


    }

    #endregion

    void PoceoJeHranu()
    {
        animacije.ZaustaviCekanja();
        // Stops the idle waits and sets the animator's BrojAnimacije to 500 for the drag.
        avatarAnim.SetInteger("BrojAnimacije", 500);
        Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
        hranaJedna = GameObject.Find(rez2dKamera).transform;
        pocetnaPozHrana = hranaJedna.position;
    }

    void ZavrshioJeHranu()
    {
        Debug.Log("razdaljina je: " + razdaljinaOdUsta);

        // The threshold is 0.85 world units. Released at 0.6, the food is hidden and energy is
        // credited. Released at 1.2, the hungry idle plays and the item goes back to
        // pocetnaPozHrana.
        if (razdaljinaOdUsta < .85f)
        {
            if (hranaJedna.name.Contains("Hrana"))
            {
                animacije.JedeKrace();
                Debug.Log("PojeoJeHranu generishi drugu ako ima");
                hranaJedna.gameObject.SetActive(false);
                energije.PojeoHranuTut();
            }
        }
        else
        {
            animacije.PustiIdle("GladanPanda");
            hranaJedna.position = pocetnaPozHrana;
            Debug.Log("NijePojeoHranu");

        }
        neceDaJede = false;
    }


    void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log("Kuhinja Soba klika na : " + imeObjekta);
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // Every accepted HUD click plays sound 0, even on objects that have no action.
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        if (imeObjekta == "KupatiloSobaDugme")
        {
          // Step 5 is recorded here, before UpaliSobuKupatilo switches rooms.
          KontrolaProtokaKrozEkraneTut.stepTutorial=5;
            if(GameObject.Find("Komunikacija")!=null)
            {
                 GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Tutorijal_Step_05_Presao_U_Kupatilo");
            }

            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if(imeObjekta == "SkipDugme")
        {
			kontrolaProtokaKrozEkrane.PreskociTutorijal();

            
        }
    }




    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // State 0 means press; any other value means release, which uses the name stored by
            // the last press instead of arg.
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
    /// Returns the name of the first collider within 30 units along the ray, or an empty string on
    /// a miss.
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
