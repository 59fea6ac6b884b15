/*
 * Drives one traffic car forward and shows a fading "+10" label once the player's bike comes
 * within 10 units. Start picks the bike by bikeselected and takes a spawn number from the shared
 * carmotion counter. FixedUpdate sets this car's own hit flag. OnGUI draws the label while that
 * flag is set and starts fadeaftertime once. That coroutine runs FadeOutLabel and then clears the
 * flag and restores the label's alpha and height. The car stops moving whenever the bike's hit
 * flag, a different field, is 1.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class lastcar : MonoBehaviour
{
    public int bikeselected = 1;
    public float[] lane1 = new float[] { 3.2f, 6.4f, 9.6f };
    public float[] lan2 = new float[] { -3.2f, 3.2f, 6.4f };
    public float[] lan3 = new float[] { 3.2f, -3.2f, -6.4f };
    public float[] lane4 = new float[] { -3.2f, -6.4f, -9.6f };
    public Vector3 dummyposition;
    public int changeline;
    public float x;
    public int spawnIndex;
    public carmotion targetscpt;
    public Vector3 posi;
    public int pass;
    public int call;
    public GUIStyle style;
    public int hit;
    public int popupOffsetY = 150;
    public object left;
    public bikecontrol targetscript2;
    public int beeta;
    public bool canloop;
    public GameObject player;
    public GameObject startp;
    public float originalWidth = 320f;
    public float originalHeight = 480f;
    private Vector3 scale;
    private bool fading;
    
    public virtual void Start()
    {
        // Only the values 1 and 2 pick a bike. Any other value leaves player and targetscript2
        // null, and Update and FixedUpdate read them every frame.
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
        posi = gameObject.transform.position;
        // The style's text alpha is set back to 1 so that the first label is drawn opaque.
        Color startcolor = style.normal.textColor;
        startcolor.a = 1;
        style.normal.textColor = startcolor;
        // Each car takes the current booleanindex and then raises it by one, so cars that start in
        // turn get consecutive numbers.
        spawnIndex = targetscpt.booleanindex;
        targetscpt.booleanindex = targetscpt.booleanindex + 1;
    }
    
    public virtual void Update()
    {
        // The car moves along its own forward axis at 20 units a second, whatever the frame rate.
        if (targetscript2.hit != 1)
        {
            transform.Translate(0, 0, 20 * Time.deltaTime);
        }
    }
    
    public virtual void FixedUpdate()
    {
        // Only fadeaftertime clears hit. A bike that is still within 10 units after the fade sets
        // it again and brings the label back.
        float dist = Vector3.Distance(transform.position, player.transform.position);
        if (dist < 10)
        {
            hit = 1;
        }
    }
    
    public virtual void OnGUI()
    {
        // The GUI is laid out on a 320 by 480 canvas and scaled to the screen. On a 640 by 960
        // screen both factors are 2.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (hit == 1)
        {
            // With the starting offset of 150, the label sits at x 190 and y 330; raising
            // popupOffsetY moves it up.
            GUI.Label(new Rect(originalWidth - 130, originalHeight - popupOffsetY, 50, 20), "+10", style);
            // OnGUI runs several times a frame while hit is 1, so only the first pass starts the
            // fade.
            if (!fading)
            {
                fading = true;
                StartCoroutine_Auto(fadeaftertime(0.1f));
            }
        }
        GUI.matrix = svMat;
    }
    
    public virtual IEnumerator fadeaftertime(float time)
    {
        // hit stays set until the fade ends, so every GUI pass meanwhile draws the label.
        int offset = popupOffsetY;
        // The label stays fully opaque for the first 0.1 seconds before it starts to fade.
        yield return new WaitForSeconds(time);
        yield return StartCoroutine_Auto(FadeOutLabel());
        hit = 0;
        // The next hit's label starts opaque at the first height.
        Color resetcolor = style.normal.textColor;
        resetcolor.a = 1;
        style.normal.textColor = resetcolor;
        popupOffsetY = offset;
        fading = false;
    }
    
    public virtual IEnumerator FadeOutLabel()
    {
        while (style.normal.textColor.a > 0)
        {
            Color fadecolor = style.normal.textColor;
            // Each frame the alpha drops by 0.01 and the label rises one unit. Starting from alpha
            // 1, the fade takes about 100 frames and lifts the label about 100 units.
            fadecolor.a = fadecolor.a - 0.01f;
            style.normal.textColor = fadecolor;
            popupOffsetY += 1;
            yield return null;
        }
    }
}
