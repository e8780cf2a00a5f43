/*
 * Draws a five-step duplicate progress bar and its count label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiBarMultiple : MonoBehaviour {

	public GameObject loaderAktivan;
	public GameObject loaderIspunjen;
	public Image progressScale;
	public Transform progressDesno;
	public Text numberOfDuplicatesText;

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// 5 or more shows the full loader. Values 1 to 4 fill the bar in quarter steps from 0 and move
	/// the right marker about 7.1 units per step, so 3 gives fill 0.5 at x -10.45. Other values
	/// leave fill and marker unchanged. The label always shows the raw value, so 7 reads "7 / 5".
	/// </summary>
	public void PodesiProgress(int progress)
	{
		if(progress>=5)
		{
			loaderIspunjen.SetActive(true);
			loaderAktivan.SetActive(false);
		}else
		{
			loaderIspunjen.SetActive(false);
			loaderAktivan.SetActive(true);
			if(progress==1)
			{
				progressDesno.localPosition=new Vector3(-24.606F,-3.5F,0F);
				progressScale.fillAmount=0f;

			}
			else if(progress==2){
				progressDesno.localPosition=new Vector3(-17.517F,-3.5F,0F);
				progressScale.fillAmount=0.25f;
			}
			else if(progress==3){
				progressDesno.localPosition=new Vector3(-10.45F,-3.5F,0F);
				progressScale.fillAmount=0.50f;
			}
			else if(progress==4){
				progressScale.fillAmount=0.75f;
				progressDesno.localPosition=new Vector3(-3.323F,-3.5F,0F);
			}
		}
		numberOfDuplicatesText.text = progress.ToString() + " / 5";








	}
}
