using UnityEngine;
using UnityEngine.UI;

// Dijalog 30 (menjacnica, KontrolaProtokaKrozEkrane.UpaliMenjacnicuDijalog): kad koini ne pokrivaju cenu, a koini i
// dijamanti zajedno pokrivaju, BuyDugme kupuje predmet otvorene sobe (njen BuyItem: svi koini i
// Konstante.brojDijamantaZaTrade dijamanata); xDugmeMenjacnica ili back zatvara.
public class MenjacnicaDijalog : MonoBehaviour
{
    public Camera HudCamera;

    private string rez2dKamera;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public Text tradeText, diamondsText;

    // SOBE ZA KOJE ZOVE OVAJ DIJALOG
    public GameObject dressUpSoba;
    public GameObject dnevnaSoba, kuhinjaSoba, kupatiloSoba, spavacaSoba;

    void OnEnable()
    {
        Konstante.dialogActive = true;

        // KOLIKO KOINA FALI I KOLIKO DIJAMANATA IH MENJA
        tradeText.text = "" + Konstante.brojKoinaKojiFaleDoCene;
        diamondsText.text = "" + Konstante.brojDijamantaZaTrade;
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraSada = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == rez2dKameraSada)
            {
                KlikNa2DObjekat(rez2dKameraSada);
            }
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        // X DUGME
        if (imeObjekta == "xDugmeMenjacnica")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
        // BUY: KUPUJE PREDMET SOBE KOJA JE OTVORENA
        else if (imeObjekta == "BuyDugme")
        {
            if (dressUpSoba.activeInHierarchy)
                dressUpSoba.GetComponent<DressUpSoba>().BuyItem();
            else if (dnevnaSoba.activeInHierarchy)
                dnevnaSoba.GetComponent<DecorDnevnaInterfejs>().BuyItem();
            else if (kuhinjaSoba.activeInHierarchy)
                kuhinjaSoba.GetComponent<DecorKuhinjaInterfejs>().BuyItem();
            else if (kupatiloSoba.activeInHierarchy)
                kupatiloSoba.GetComponent<DecorKupatiloInterfejs>().BuyItem();
            else if (spavacaSoba.activeInHierarchy)
                spavacaSoba.GetComponent<DecorSpavacaInterfejs>().BuyItem();

            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
    }

    // HUD CAMERA - VRACA IME OBJEKTA
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
