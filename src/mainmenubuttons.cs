/*
 * Runs the main menu. On first launch it turns sound on in PlayerPrefs. It plays the menu music
 * when sound is on and sets up the interstitial ad SDKs. OnGUI quits on Escape. Otherwise it draws
 * a 320 by 480 layout scaled to the screen with three image buttons: one opens a store page, one
 * loads level 1 behind a loading picture, and one loads level 2. isloading keeps the loading
 * picture up until no level is loading.
 */
using System;
using UnityEngine;
[Serializable]
public class mainmenubuttons : MonoBehaviour
{
    public GUIStyle style1;
    public GUIStyle style2;
    public GUIStyle style3;
    public GUIStyle style4;
    public GUIStyle style5;
    public GUIStyle style6;
    public Texture2D loading;
    public Texture2D background;
    public bool isloading;
    public bool sound;
    public AudioSource audio1;
    public int x1;
    public int y1;
    public int x2;
    public int y2;
    public int x3;
    public int y3;
    public float originalWidth = 320f;
    public float originalHeight = 480f;
    private Vector3 scale;
    
    public virtual void Start()
    {
        // Until "1stPly" holds "No", sound is switched on and the key is set, so later launches
        // keep whatever sound value is stored.
        if (PlayerPrefs.GetString("1stPly") != "No")
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetString("1stPly", "No");
        }
        // sound caches the setting for the button clicks. The music plays from this object's own
        // AudioSource, not from audio1.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audio.Play();
            sound = true;
        }
        else
        {
            sound = false;
        }
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        Chartboost.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", string.Empty, 
            string.Empty, true);
        // An interstitial is cached only when none is held yet, for a later showAds call.
        if (!Chartboost.hasCachedInterstitial(CBLocation.Default))
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }
    
    public virtual void Awake()
    {
        // Caps the frame rate at 60 before Start runs.
        Application.targetFrameRate = 60;
    }
    
    public virtual void OnGUI()
    {
        // The early return skips drawing for the rest of this pass, so the quit happens before any
        // GUI matrix change.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
            return;
        }
        // Screen.width is divided by a float, so the scale keeps its fraction: a 480-wide screen
        // gives 1.5.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (isloading)
        {
            GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), loading);
            // This is checked on every GUI pass, so the loading picture goes away as soon as no
            // level is loading.
            if (!Application.isLoadingLevel)
            {
                isloading = false;
            }
        }
        else
        {
            GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), background);
            // Button rectangles are in 320 by 480 canvas units. Each button shows only its style's
            // images, since its text is empty.
            if (GUI.Button(new Rect(8, 337, 117, 117), string.Empty, style2))
            {
                if (sound)
                {
                    audio1.Play();
                }
                Application.OpenURL("https://play.google.com/store/apps/developer?id=cyvarel");
            }
            if (GUI.Button(new Rect(198, 322, 117, 39), string.Empty, style1))
            {
                if (sound)
                {
                    audio1.Play();
                }
                // LoadLevel takes effect after the current frame, so paused and isloading are
                // still set before the scene changes.
                Application.LoadLevel(1);
                PlayerPrefs.SetInt("paused", 1);
                isloading = true;
            }
            if (GUI.Button(new Rect(198, 435, 117, 38), string.Empty, style4))
            {
                if (sound)
                {
                    audio1.Play();
                }
                // This button loads level 2 without showing the loading picture.
                Application.LoadLevel(2);
            }
        }
        GUI.matrix = svMat;
    }
    
    public virtual void showAds()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }
}
