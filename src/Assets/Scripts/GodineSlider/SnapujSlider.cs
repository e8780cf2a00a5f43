/*
 * Snaps a vertical ScrollRect to evenly spaced stops and turns the chosen stop into a year. Start
 * builds stops at i times 75 and places the content on stop 21. While pomerajSeKaPoziciji is set,
 * Update eases the content toward stop indexNajblizeg. Ending a drag starts a coroutine that waits
 * for the scroll to slow and then picks the nearest stop, and the arrow methods step that index by
 * one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
///  Used for setting a scrollRect to snap to a specific point
/// </summary>
public class SnapujSlider : MonoBehaviour
{
	private float[] pozicijeSlidera;

	/// <summary> Reference to our ScrollRect </summary>
	public ScrollRect scrollRect;

	private bool pomerajSeKaPoziciji;
	public int brojPozicija = 81;
	private float velicinaJednog = 75f;
	/// <summary>
	/// Equals the stop Start places the content on, so VratiTrenutnoGodishte is correct before any
	/// snap.
	/// </summary>
	private int indexNajblizeg = 21;


	void Start()
	{
		if (scrollRect == null) {
			scrollRect = GetComponent<ScrollRect>();
		}
		pozicijeSlidera = new float[brojPozicija];
		for (int i = 0; i < brojPozicija; i ++ ) {
			pozicijeSlidera[i] = i * velicinaJednog;
		}
		scrollRect.content.localPosition = new Vector3(0 ,pozicijeSlidera [21], 0);
	}
	void Update(){
		if (pomerajSeKaPoziciji) {
			// Closes 20% of the remaining gap each frame and stops once it is within 0.01.
			scrollRect.content.localPosition = Vector3.Lerp(scrollRect.content.localPosition, new Vector3(0,pozicijeSlidera[indexNajblizeg],0) , 0.2f);
			if (Mathf.Abs (scrollRect.content.localPosition.y - pozicijeSlidera[indexNajblizeg]) < 0.01f) {
				pomerajSeKaPoziciji = false;
			}
		}
	}



	public void PoceoDrag(){
		pomerajSeKaPoziciji = false;
		// Stopping by name works only because ZavrshioDrag starts the coroutine by name.
		StopCoroutine ("ZavrshiAnimaciju");
	}

	public void ZavrshioDrag(){
		StartCoroutine ("ZavrshiAnimaciju");
	}

	IEnumerator ZavrshiAnimaciju(){
		//waits until it slows down enough to snap it
		while (Mathf.Abs(scrollRect.velocity.y) > 30) {
			yield return null;
			yield return null;
		}
		scrollRect.velocity = Vector2.zero;
		indexNajblizeg = 0;
		float razlikaNajblizeg = 75;
		// Searches stops 1 to brojPozicija - 2 that lie within 75 units. Content y 1610 is 35 from
		// stop 21 and 40 from stop 22, so 21 wins. If no stop is that close, index 0 is used.
		for (int i = 1; i < brojPozicija -1 ; i ++ ) {
			float razlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
			if (razlika < razlikaNajblizeg) {
				razlikaNajblizeg = razlika;
				indexNajblizeg = i;
			}
		}
		Debug.Log ("krece se ka: " + indexNajblizeg);
		pomerajSeKaPoziciji = true;
	}

	public int VratiTrenutnoGodishte(){
		// Index 21 gives the current year minus 21.
		return System.DateTime.Now.Year - indexNajblizeg;
	}

	public void KlikStrelicaGore(){
		// While the content is still moving, it first finds the nearest stop, so the step starts
		// from where the list is now.
		if (Mathf.Abs(scrollRect.velocity.y) > 0f) {
			pomerajSeKaPoziciji = false;
			StopCoroutine ("ZavrshiAnimaciju");
			indexNajblizeg = 0;
			float razlikaNajblizeg = 75;
			for (int i = 1; i < brojPozicija -1 ; i ++ ) {
				float razlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
				if (razlika < razlikaNajblizeg) {
					razlikaNajblizeg = razlika;
					indexNajblizeg = i;
				}
			}
		}


		if (indexNajblizeg > 0) {
			indexNajblizeg -= 1;
			pomerajSeKaPoziciji = true;
		}
	}

	public void KlikStrelicaDole(){
		if (Mathf.Abs(scrollRect.velocity.y) > 0f) {
			pomerajSeKaPoziciji = false;
			StopCoroutine ("ZavrshiAnimaciju");
			indexNajblizeg = 0;
			float razlikaNajblizeg = 75;
			for (int i = 1; i < brojPozicija -1 ; i ++ ) {
				float razlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
				if (razlika < razlikaNajblizeg) {
					razlikaNajblizeg = razlika;
					indexNajblizeg = i;
				}
			}
		}


		// Stepping down stops once the index reaches 77.
		if (indexNajblizeg < 77) {
			indexNajblizeg += 1;
			pomerajSeKaPoziciji = true;
		}
	}

}
