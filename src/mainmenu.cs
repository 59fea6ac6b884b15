/*
 * Slides a title label down from above the top edge. Start raises hight from -25 to 15 over 40
 * steps, while OnGUI draws the label at that height.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class mainmenu : MonoBehaviour
{
    public GUIStyle style;
    public int hight = -25;
    
    public virtual IEnumerator Start()
    {
        int x = 0;
        while (x < 40)
        {
            hight += 1;
            // The wait is shorter than a frame, so each step in practice lasts about one frame.
            yield return new WaitForSeconds(0.002f);
            x += 1;
        }
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnGUI()
    {
        // Screen.height minus (Screen.height minus hight) comes to hight, so the label's top sits
        // hight pixels below the screen's top.
        GUI.Label(new Rect(Screen.width - 150, Screen.height - (Screen.height - hight), 150, 120), "Desert Racer", style);
    }
}
