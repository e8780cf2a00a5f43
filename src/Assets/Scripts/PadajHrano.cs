#region

using UnityEngine;

#endregion

/// <summary>
/// Food piece that flies along a quadratic Bezier curve from its spawn point to a random end point,
/// then destroys itself.
/// </summary>
public class PadajHrano : MonoBehaviour
{
    private float BezierTime; //Relativno vreme bezijerove krive u 'trenutku' 
    private float ControllX; //X koordinata tangensa u kontolnoj tacki
    private float ControllY; //Y koordinata 
    private float CurveX; //X Koordinata krive u trenutku
    private float CurveY; //Y Koordinata 
    private float StartX; //Pocetna X koordinata
    private float StartY; //Y I-kord
    private float EndX; //Krajnja X I-koordianta
    private float EndY; //Krajnja Y koordianta
    private Vector3 Pocetna; //Pocetna pozicija

    private float zPozicija;
    private float zoffset;

    private bool skace; //Promenljiva koja govori da je hrana i dalje u vazduhu

    //Generalni Objekti
    private Transform tTrans; //Transform koji se koristi

    //Ostali Objekti
    private Vector3 krajnja_pozicija;

    private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

    // Use this for initialization
    private void Start()
    {
        tTrans = transform;
        Pocetna = transform.position;
        // End point: x between 99 and 101, y between -5.94 and -5.85, z 0.
        krajnja_pozicija = new Vector3(100 + Random.Range(-1f, 1f), -6f + Random.Range(0.06f, 0.15f), 0);
        Setuj_Bezijera();
    }

    private void Setuj_Bezijera()
    {
        BezierTime = 0;
        StartX = tTrans.position.x;
        StartY = tTrans.position.y;
        EndX = krajnja_pozicija.x;
        EndY = krajnja_pozicija.y;

        // The control point sets the arc. For start (0,0), end (100,-6) and divisor -1.5, it is
        // (66.7, 4), so the piece rises before it falls.
        ControllX = StartX + ((StartX - EndX) / (Random.Range(-1.3f, -1.7f)));
        ControllY = StartY + ((StartY - EndY) / 1.5f);

        // Speed factor chosen by clone name. Other names keep 1.
        if (tTrans.name == "Hrana0(Clone)" || tTrans.name == "Hrana1(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
        }
        else if (tTrans.name == "Hrana2(Clone)" || tTrans.name == "Hrana3(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.6f;
        }
        else if (tTrans.name == "Hrana4(Clone)" || tTrans.name == "Hrana5(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
        }
        else if (tTrans.name == "Hrana6(Clone)" || tTrans.name == "Hrana7(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
        }


        skace = true;
    }

    // Update is called once per frame
    private void Update()
    {
        if (skace)
        {
            // t grows by 0.8 × factor per second. With factor 1 the curve reaches t = 1 after 1.25
            // s; with factor 2, after 0.625 s.
            BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime * 0.8f;

            CurveX = (1 - BezierTime) * (1 - BezierTime) * StartX + 2 * BezierTime * (1 - BezierTime) * ControllX +
                     BezierTime * BezierTime * EndX;
            CurveY = (1 - BezierTime) * (1 - BezierTime) * StartY + 2 * BezierTime * (1 - BezierTime) * ControllY +
                     BezierTime * BezierTime * EndY;

            tTrans.position = new Vector3(CurveX, CurveY, zPozicija);

            // Stops near the end point or once below y = -5.2. The end y is at most -5.85, so the
            // height test usually fires first and the piece snaps to the end.
            if ((Mathf.Abs(transform.position.x - krajnja_pozicija.x) < 0.15f &&
                 Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f) || transform.position.y < -5.2f)
            {
                skace = false;
                transform.position = krajnja_pozicija;
                gameObject.SetActive(false);
                Destroy(gameObject);
            }
        }
    }
}
