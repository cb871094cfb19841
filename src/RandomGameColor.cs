/*
 * Tints the camera background at score milestones. ChangeColor sets the first color directly at 0.
 * At each listed threshold it picks a pair of adjacent colors and starts a blend, which Update
 * runs over about one second of scaled time. allColor needs at least eight entries for the highest
 * threshold.
 */
using UnityEngine;

public class RandomGameColor : MonoBehaviour {

    public Color[] allColor;
    public Camera background;
    float t;
    bool lerpTrigger;
    /// <summary>
    /// Static, so these indexes are shared by every instance of this class.
    /// </summary>
    static public int firstColor, secondColor;

    void ChangeColor(int changeCount)
    {
        // Only these exact counts act, so a count of 51 changes nothing.
        if(changeCount == 0)
        {
            background.backgroundColor = allColor[0];
        }
        else if (changeCount == 50)
        {
            lerpTrigger = true;
            firstColor = 0;
            secondColor = 1;
        }
        else if (changeCount == 100)
        {
            lerpTrigger = true;
            firstColor = 1;
            secondColor = 2;
        }  
        else if (changeCount == 250)
        {
            lerpTrigger = true;
            firstColor = 2;
            secondColor = 3;
        }
        else if (changeCount == 500)
        {
            lerpTrigger = true;
            firstColor = 3;
            secondColor = 4;
        }
        else if (changeCount == 750)
        {
            lerpTrigger = true;
            firstColor = 4;
            secondColor = 5;
        }
        else if (changeCount == 1000)
        {
            lerpTrigger = true;
            firstColor = 5;
            secondColor = 6;
        } 
        else if (changeCount == 1500)
        {
            lerpTrigger = true;
            firstColor = 6;
            secondColor = 7;
        } 
    }

    void Update()
    {
        if (lerpTrigger == true)
        {
            background.backgroundColor = Color.Lerp(allColor[firstColor], allColor[secondColor], t);
            Debug.Log(firstColor);
            // Lerp clamps t, so an overshoot past 1 still ends on the second color. Resetting t to
            // 0 prepares the next blend, while a ChangeColor arriving mid-blend switches the pair
            // without resetting t.
            if (t < 1)
                t += Time.deltaTime;
            else
            {
                t = 0;
                lerpTrigger = false;
            }
        }
    }
}
