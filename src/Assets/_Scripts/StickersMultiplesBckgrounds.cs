/*
 * On Start, shows one randomly chosen child of this object and hides all the others. Random.Range
 * with int arguments excludes the upper bound, so the pick is in [0, childCount). Both branches of
 * randomizer do the same thing, and with no children nothing happens.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickersMultiplesBckgrounds : MonoBehaviour {

    public int activeNumber;
    public static int bckVarCounter;


    /// <summary>
    /// Static, so its value is shared by every instance.
    /// </summary>
    public static int bckVarPrev = -1;

    public bool randomizer = true;


    List<int> listt = new List<int>(){0, 1, 2 };


    void Start () {

        if (randomizer)
        {
            int bckCounter = Random.Range(0, transform.childCount);
            for (int i = 0; i < transform.childCount; i++)
            {
                if (i == bckCounter)
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                    
                }
                else
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }

            }
        }
        else
        {
            int neCounter = Random.Range(0, transform.childCount);
            for (int i = 0; i < transform.childCount; i++)
            {
                if (i == neCounter)
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                    
                }
                else
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }

            }
        }
        
    }
}
