/*
 * Moves a car forward at 20 units per second. When the player's bike comes within 10 units, it
 * shows a "+10" label that fades and rises. After the fade and a one second pause, it puts the car
 * back at its start position unless the bike's hit flag is 1. It then resets the label for the
 * next crossing.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class simplecarmotion : MonoBehaviour
{
    public int bikeselected = 1;
    public Vector3 posi;
    public int bikecrossed;
    public int stop;
    public GameObject player;
    public GUIStyle style;
    public int y = 150;
    public bikecontrol targetscript2;
    private bool fading;
    
    public virtual void Start()
    {
        if (bikeselected == 1)
        {
            player = GameObject.Find("bikemen");
            targetscript2 = (bikecontrol)GameObject.Find("bikemen").GetComponent(typeof(bikecontrol));
        }
        else if (bikeselected == 2)
        {
            player = GameObject.Find("Bike22");
            targetscript2 = (bikecontrol)GameObject.Find("Bike22").GetComponent(typeof(bikecontrol));
        }
        // posi keeps the start position that FadeOutLabel moves the car back to.
        posi = gameObject.transform.position;
        Color startcolor = style.normal.textColor;
        startcolor.a = 1;
        style.normal.textColor = startcolor;
    }
    
    public virtual void Update()
    {
        // This car keeps moving even while the bike's hit flag is 1.
        transform.Translate(0, 0, 20 * Time.deltaTime);
        float dist = Vector3.Distance(transform.position, player.transform.position);
        if (dist < 10)
        {
            bikecrossed = 1;
        }
    }
    
    public virtual void OnGUI()
    {
        if (bikecrossed == 1)
        {
            // With y at 150, the label's top is 500 pixels above the screen bottom, and it rises
            // as y grows. This label is not scaled to a fixed canvas.
            GUI.Label(new Rect(Screen.width - 100, Screen.height - y - 350, 50, 20), "+10", style);
            // OnGUI runs several times a frame while bikecrossed is 1, so only the first pass
            // starts the fade.
            if (!fading)
            {
                fading = true;
                StartCoroutine_Auto(fadeaftertime(0.1f));
            }
        }
    }
    
    public virtual IEnumerator fadeaftertime(float time)
    {
        yield return new WaitForSeconds(time);
        yield return StartCoroutine_Auto(FadeOutLabel());
    }
    
    public virtual IEnumerator FadeOutLabel()
    {
        // start keeps the first height so that it can be restored once the fade and reset are
        // done.
        int start = y;
        while (style.normal.textColor.a > 0)
        {
            Color fadecolor = style.normal.textColor;
            fadecolor.a = fadecolor.a - 0.01f;
            style.normal.textColor = fadecolor;
            y += 1;
            yield return null;
        }
        // Waits a second after the label has faded before moving the car.
        yield return new WaitForSeconds(1);
        // The car goes back only while the bike's hit flag is not 1; otherwise it stays where it
        // is.
        if (targetscript2.hit != 1)
        {
            gameObject.transform.position = posi;
        }
        bikecrossed = 0;
        // The next crossing's label starts opaque at the first height.
        Color resetcolor = style.normal.textColor;
        resetcolor.a = 1;
        style.normal.textColor = resetcolor;
        y = start;
        fading = false;
    }
}
