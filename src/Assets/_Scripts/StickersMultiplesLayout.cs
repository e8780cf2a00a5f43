/*
 * Arranges the active children into a three-column grid and shows one background variant per
 * child. Inactive children are skipped, so the grid closes up around them. Variants are read from
 * listBckg by child index.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickersMultiplesLayout : MonoBehaviour {

    bool bckArranged;

    /// <summary>
    /// Entry i picks which child of child i's background group is shown, so the list needs at least
    /// as many entries as this object has children.
    /// </summary>
    List<int> listBckg = new List<int>(){0, 1, 2, 1, 2, 0, 2, 0, 1, 1, 0, 2, 0, 2, 1, 2, 1, 0, 0, 1, 2, 1, 2, 0, 2, 0, 1, 1, 0, 2, 0, 2,
        1, 2, 1, 0, 0, 1, 2, 1, 2, 0, 2, 0, 1, 1, 0, 2, 0, 2, 1, 2, 1, 0, 0, 1, 2, 1, 2, 0, 2, 0, 1, 1, 0, 2, 0, 2, 1, 2, 1, 0,
        0, 1, 2, 1, 2, 0, 2, 0, 1, 1, 0, 2, 0, 2, 1, 2, 1, 0, 0, 1, 2, 1, 2, 0, 2, 0, 1, 1, 0, 2, 0, 2, 1, 2, 1, 0, 0, 1, 2, 1,
        2, 0, 2, 0, 1, 1, 0, 2, 0, 2, 1, 2, 1, 0, 0, 1, 2, 1, 2, 0, 2, 0, 1, 1, 0, 2, 0, 2, 1, 2, 1, 0, 0, 1, 2, 1, 2, 0, 2, 0,
        1, 1, 0, 2, 0, 2, 1, 2, 1, 0};



    /// <summary>
    /// Stores the caller's list itself rather than a copy, so later changes the caller makes to it
    /// affect the next Arrange. Clear empties the old list before the reference is replaced.
    /// </summary>
    public void SetListBckg(List<int> listt)
    {
        listBckg.Clear();
        listBckg = listt;
        Arrange();
    }
    public void Arrange()
    {
        float startingPos = 2.0f;

        // Column spacing is 2.0 by default and 1.675 for each listed aspect ratio.
        if (StickersMain.myAspectRatio == StickersMain.AspecRatio._16_10)
        {
            startingPos = 1.675f;

        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._9_15)
        {
            startingPos = 1.675f;


        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_16)
        {
            startingPos = 1.675f;


        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_15)
        {
            startingPos = 1.675f;


        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._3_4)
        {
            startingPos = 1.675f;


        }
        float horizontalOffset = -1.675f;



        float verticalOffset = 2.97f;
        float inBetweenVert = 2.17f;

        int rowCounter = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeInHierarchy)
            {
                horizontalOffset = -1.675f;

                verticalOffset = 2.97f;

                // Uses the child index i, not rowCounter, so a hidden child still uses up its
                // entry.
                int fromList = listBckg[i];
                for (int j = 0; j < transform.GetChild(i).GetChild(2).childCount; j++)
                {
                    if (j == fromList)
                    {
                        transform.GetChild(i).GetChild(2).GetChild(j).gameObject.SetActive(true);
                    }
                    else
                    {
                        transform.GetChild(i).GetChild(2).GetChild(j).gameObject.SetActive(false);
                    }
                }


                // rowCounter counts only active children; modulo 3 gives the column and integer
                // division by 3 gives the row.
                if ((rowCounter % 3) == 0)
                {
                    //prvi stic
                }
                else if ((rowCounter % 3) == 1)
                {
                    //drugi stic
                    horizontalOffset = horizontalOffset + startingPos;
                }
                else
                {
                    //treci stic
                    horizontalOffset = horizontalOffset + 2 * startingPos;
                }

                // Example: the fifth active child (rowCounter 4) sits in column 1 at x = -1.675 +
                // startingPos, in row 1 at y = 2.97 - 2.17 = 0.8.
                verticalOffset = verticalOffset - (rowCounter / 3) * inBetweenVert;



                transform.GetChild(i).localPosition = new Vector3(horizontalOffset, verticalOffset, 0.0f);


                rowCounter++;
            }
        }
    }
}
