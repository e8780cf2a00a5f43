/*
 * Holds a star whose parent SetState switches and whose two labels SetTextsAndAnimate fills. The
 * first enable records its local position and every later enable restores it, so each showing
 * starts from the same spot.
 */
using UnityEngine;

public class ZvezdaHolderLevelUp : MonoBehaviour 
{
	int starState;
	public Transform centerPosition;
	public Transform dialogPosition;
	public Transform dialogPosition2;
	public UnityEngine.UI.Text levelText;
	public UnityEngine.UI.Text levelNumberText;
	Vector3 startPosition;
	Vector3 scaleCenter = new Vector3(1.0f, 1.0f, 1.0f);
	Vector3 scaleDialog = new Vector3(1.0f, 1.0f, 1.0f);
	bool prviPut = true;
	float speed = 45.0f;
	
	public void SetState(int state)
	{
		starState = state;
		
		// Only states 3 and 0 reparent; any other value is just stored.
		if(starState == 3)
		{
			transform.SetParent(dialogPosition2.parent);
		}
		else if(starState == 0)
		{
			transform.SetParent(centerPosition.parent);
		}
	}
	
	void OnEnable()
	{
		if(prviPut)
		{
			prviPut = false;
			
			startPosition = transform.localPosition;
		}
		else
		{			
			this.transform.localPosition = startPosition;
		}
	}
	
	public void SetTextsAndAnimate(string level, string levelNum)
	{
		levelText.text = level;
		levelNumberText.text = levelNum;
	}
	
	void Update () 
	{
	
	}
}
