/*
 * Moves the object from its spawn position along a quadratic Bezier arc to a random landing point,
 * then destroys it on arrival. Start fixes the landing point and Setuj_Bezijera builds the curve
 * once. Update then advances the curve parameter each frame until the end test passes.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class PadajKesico : MonoBehaviour {

	private float BezierTime;
	//Curve
	private float ControllX;
	private float ControllY;
	private float CurveX;
	private float CurveY;
	//End Curve
	private float StartX;
	private float StartY;
	private float EndX;
	private float EndY;

	private Vector3 Pocetna;
	private float zPozicija;
	private float zoffset;

	private bool skace;
	private Transform tTrans;

	private Vector3 krajnja_pozicija;

	float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace =1f;


	// Use this for initialization
	void Start () {
		tTrans = transform;
		Pocetna = transform.position;
		// Landing x falls between 1 and 3; y sits just above -4, between -3.94 and -3.85.
		krajnja_pozicija = new Vector3 ( Random.Range(1.0f,3.0f), -4 + Random.Range(0.06f, 0.15f),0);
		Setuj_Bezijera ();

	}
	void Setuj_Bezijera()
	{
		BezierTime = 0;
		StartX = tTrans.position.x;
		StartY = tTrans.position.y;
		EndX = krajnja_pozicija.x;
		EndY = krajnja_pozicija.y;

		// Dividing by a negative number pulls the control point from the start toward the end:
		// StartX -2, EndX 2 and divisor -1.5 give ControllX 0.67. ControllY sits above the start
		// by two thirds of the drop, so the path rises before it falls.
		ControllX = StartX + (StartX - EndX) / Random.Range (-1.3f,-1.7f);
		ControllY = StartY + (StartY - EndY) / 1.5f;

		// Speed factor chosen by clone name. The curve parameter reaches 1 after about 1/factor
		// seconds, so 0.5 s for Kesica3; any other name keeps factor 1.
		if (tTrans.name == ("Kesica1(Clone)")) {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
		} else if (tTrans.name == ("Kesica2(Clone)")) {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
		} else if (tTrans.name == ("Kesica3(Clone)")) {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
		}

		skace = true;
	}
	// Update is called once per frame
	void Update () {
		if (skace) 
		{
			BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;

			CurveX = (1 - BezierTime) * (1 - BezierTime) * StartX + 2 * BezierTime * (1 - BezierTime) * ControllX + BezierTime * BezierTime * EndX;
			CurveY = (1 - BezierTime) * (1 - BezierTime) * StartY + 2 * BezierTime * (1 - BezierTime) * ControllY + BezierTime * BezierTime * EndY;

			// z comes from zPozicija, which this class never sets, so it stays 0.
			tTrans.position = new Vector3 (CurveX, CurveY, zPozicija);
			// Ends within 0.15 of the target on both axes, or once below y -4, then snaps to the
			// target before destroying itself.
			if ((Mathf.Abs(transform.position.x-krajnja_pozicija.x) < 0.15f && Mathf.Abs(transform.position.y-krajnja_pozicija.y) < 0.15f) || transform.position.y<-4f)
			{
				skace = false;
				transform.position = krajnja_pozicija;

				gameObject.SetActive (false);
				Destroy (gameObject);
			}
		}
	}
}
