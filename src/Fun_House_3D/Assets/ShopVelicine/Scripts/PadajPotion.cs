/*
 * Moves the object along a quadratic Bezier curve from its start toward a fixed end point, then
 * reports the landing to PotionsDijalog and destroys itself. Start sets up the curve once. Update
 * advances the curve parameter each frame until the object lands.
 */
using UnityEngine;

public class PadajPotion : MonoBehaviour {

    private float BezierTime;

    float ControllX;
    float ControllY;

    float CurveX;
    float CurveY;

    float StartX;
    float StartY;
    float EndX;
    float EndY;

    float zPozicija;
    float zoffset;
    Vector3 Pocetna;

    bool skace;
    Transform tTrans;

    Vector3 krajnja_pozicija;

    public PotionsDijalog potions;

    /// <summary>
    /// Speed multiplier for the curve parameter, chosen by clone name; names not listed keep 1.0.
    /// </summary>
    float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.0f;

    // Use this for initialization


    void Start () {
        tTrans = transform;
        Pocetna = transform.position;
        krajnja_pozicija = new Vector3(100f, -4.2f, 0);
        Setuj_Bezijera();
    }



    void Setuj_Bezijera()
    {
        BezierTime = 0;
        StartX = tTrans.position.x;
        StartY = tTrans.position.y;
        EndX = krajnja_pozicija.x;
        EndY = krajnja_pozicija.y;
        // The divisor is a random value between -1.7 and -1.3, which puts the control point 59 to
        // 77 percent of the way from start to end in x. The y control sits above the start, e.g.
        // start y 0.3 gives 0.3 + 4.5/1.5 = 3.3, so the path arcs up before falling.
        ControllX = StartX + (StartX - EndX) / Random.Range(-1.3f, -1.7f);
        ControllY = StartY + (StartY - EndY)/1.5f;
        if (tTrans.name == "Hrana0(Clone)" || tTrans.name == "Hrana1(Clone)") {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
        } 
        else if (tTrans.name == "Hrana2(Clone)" || tTrans.name == "Hrana3(Clone)") {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.6f;
        } 
        else if (tTrans.name == "Hrana4(Clone)" || tTrans.name == "Hrana5(Clone)") {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
        } 
        else if (tTrans.name == "Hrana6(Clone)" || tTrans.name == "Hrana7(Clone)") {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2.0f;
        } 
        skace = true;
    }

    // Update is called once per frame
    void Update () {
        if (skace)
        {
            // At factor 1.0 the parameter grows by 1.3 per second, reaching 1 in about 0.77 s; at
            // 2.0 it takes about 0.38 s.
            BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace*Time.deltaTime * 1.3f;

            CurveX = (1 - BezierTime) * (1 - BezierTime) * StartX + 2f * BezierTime * (1 - BezierTime) * ControllX + BezierTime * BezierTime * EndX;
            CurveY = (1 - BezierTime) * (1 - BezierTime) * StartY + 2f * BezierTime * (1 - BezierTime) * ControllY + BezierTime * BezierTime * EndY;

            // z comes from zPozicija, which this class never assigns, so the object moves at z =
            // 0.
            tTrans.position = new Vector3(CurveX, CurveY, zPozicija);

            // Lands when within 0.15 of the end point on both axes, or once y drops below -2.5,
            // whichever comes first.
            if ((Mathf.Abs(transform.position.x - krajnja_pozicija.x) < 0.15f &&
                Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f )|| transform.position.y<-2.5f)
            {
                skace = false;          
                // The landing is reported before Destroy. The resulting coroutine runs on the
                // dialog, so it outlives this object.
                potions.PaoPotion (transform.name);
                gameObject.SetActive(false);
                Destroy(gameObject);
            }
        }
	}
}
