/*
 * Handles name entry at the end of the tutorial. On enable it fills the input field with the saved
 * name, defaulting to Anna, and focuses the field. Clicking OK or the x button, or pressing
 * Escape, waits 0.1 s and then saves the field text, sets step 12, logs the event and activates
 * the loader.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NameYourPat : MonoBehaviour
{
	public Camera HudCamera;
	public InputField inputField;
	string rez2dKamera;
	Komunikacija kom;
     public GameObject loader;


    string imeAvatara = "Anna";

    void OnEnable()
    {
        UpaliTastaturu();

    }


    void UpaliTastaturu()
    {
        imeAvatara = PlayerPrefs.GetString("imeAvatara", "Anna");
        Debug.Log(imeAvatara);

        if(string.IsNullOrEmpty(imeAvatara))
        {
        }
        else
        {
         inputField.text=imeAvatara.ToString();   
        }

		inputField.ActivateInputField();
    }
    // Update is called once per frame
    void Update()
    {

		if (Input.GetKeyUp(KeyCode.Escape))
		{
            // Escape is routed as if xDugme were clicked, so it also saves the name, but it plays
            // no click sound.
            StartCoroutine("SacekajZbogZvukaDugmeta", "xDugme");
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2d = RaycastFunct2DCamera(Input.mousePosition);

			// Two empty hits also count as a match; that plays the click sound and starts a
			// coroutine that does nothing.
			if(rez2dKamera == rez2d)
			{
				KlikNa2DObjekat(rez2d);
			}

		}
    }

	void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        StartCoroutine("SacekajZbogZvukaDugmeta", imeObjekta);
	}

    IEnumerator SacekajZbogZvukaDugmeta(string imeObjekta)
    {
        // The short wait lets the click sound play before the loader is activated.
        yield return new WaitForSeconds(0.1f);
        Debug.Log(imeObjekta);

        if (imeObjekta == "OkDugme" || imeObjekta=="xDugme")
        {
        	// Sets again the flag that KontrolaProtokaKrozEkraneTut cleared at tutorial start.
        	Konstante.omoguciLevelUpPosleTutorijala = true;

            string imePetnjeZaUpis = inputField.text.ToString();

					// An emptied field falls back to Anna, so an empty name is never stored.
					if (string.IsNullOrEmpty(imePetnjeZaUpis))
					{
						imePetnjeZaUpis = "Anna";
					}

					PlayerPrefs.SetString("imeAvatara", imePetnjeZaUpis);
					KontrolaProtokaKrozEkraneTut.stepTutorial=12;
					if(GameObject.Find("Komunikacija")!=null)
					{
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Tutorijal_Step_12_Uneo_Je_ime");
					}

            			 loader.SetActive(true);

        }
    }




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
}
