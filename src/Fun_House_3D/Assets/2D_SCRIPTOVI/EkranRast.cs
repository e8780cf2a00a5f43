/*
 * Animates a growth meter when the object is enabled. The stored model size picks which fill image
 * grows and where the arrow ends, and earlier images are shown full. The object switches itself
 * off when the fill coroutine ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EkranRast : MonoBehaviour
{

	public int testVelicina = 2;
	public UnityEngine.UI.Image[] fillImages;
	public Transform arrow;
	bool pomerajArrow = false;

	Vector3 destination = new Vector3();

    void OnEnable()
	{
        int velicina_modela_koji_se_nalazi_u_igri = PlayerPrefs.GetInt("velicinaModela", 2);
        StartCoroutine("FillAnimacija", velicina_modela_koji_se_nalazi_u_igri);
	 }

    IEnumerator FillAnimacija(int velicina)
    {
        Debug.Log("Karakter raste na: " + velicina);
        Image tempFill = fillImages[velicina - 2];
        destination = new Vector3(fillImages[velicina - 2].transform.position.x, arrow.position.y, arrow.position.z);

        // Size 2 is the first image, so the arrow starts there and stays put. For size 4 the arrow
        // starts at image 1's x and Update slides it to image 2's x.
        if (velicina == 2)
        {
            arrow.position = new Vector3(fillImages[velicina - 2].transform.position.x, arrow.position.y, arrow.position.z);
            pomerajArrow = false;
        }
        else
        {
            arrow.position = new Vector3(fillImages[velicina - 3].transform.position.x, arrow.position.y, arrow.position.z);
            pomerajArrow = true;
        }

        // With size 4, images 0 and 1 are set full at once, and only image 2 animates.
        for (int k = 0; k < fillImages.Length; k++)
        {
            if (k < velicina - 2)
                fillImages[k].fillAmount = 1;
        }

        // The 100 steps of 0.03 s add 2.0 in total, more than the full fill range, so the fill
        // completes early and the loop mostly sets the roughly 3 s display time.
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.03f);
            tempFill.fillAmount += 0.02f;
        }

        pomerajArrow = false;
        gameObject.SetActive(false);
	}
	
	void OnDisable()
	{
	    pomerajArrow = false;
	}

    void Update()
    {
        if (pomerajArrow)
        {
            arrow.position = Vector3.Lerp(arrow.position, destination, 0.2f);
            if (Vector3.Distance(arrow.position, destination) < 0.01f)
                pomerajArrow = false;
        }
    }
}
