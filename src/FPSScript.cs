/*
 * Counts frames over roughly one-second windows measured from level load, and draws the last
 * window's count in the top-left corner.
 */
using UnityEngine;

public class FPSScript : MonoBehaviour {
    // the fps


    float timeA;
    public int fps;

    public int lastFPS;

    void Start () {
         timeA = Time.timeSinceLevelLoad;
    }

    void Update () {
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++;
        }
        else
        {   // display the fps
            // The +1 adds the frame that closes the window, which skips the increment.
            lastFPS = fps+1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
    }

    public GUIStyle textStyle;

    void OnGUI()
    {
        // display the fps
        GUI.Label(new Rect(10, 10, 30, 30), "FPS : " + lastFPS, textStyle);
    }
}
