/*
 * Runs the game-over screen. Start reads the last score and the sound setting, plays music when
 * sound is on and shows interstitial ads. Each OnGUI pass draws a 320 by 480 layout scaled to the
 * screen and calls playerrecordupdate to fold the score into three saved best scores. It then
 * shows the best and the last score, plus buttons for a store page, level 0 and level 1. Score0 to
 * Score2 hold the table from lowest to highest.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class unique : MonoBehaviour
{
    public AudioSource audio1;
    public int gamesound;
    public int x1;
    public int y1;
    public int x2;
    public int y2;
    public int x3;
    public int y3;
    public int x4;
    public int y4;
    public int x5;
    public int y5;
    public int x6;
    public int y6;
    public GUIStyle gameoverstyle;
    public GUIStyle gameoverstyle2;
    public GUIStyle style4;
    public GUIStyle style5;
    public GUIStyle style6;
    public GUIStyle style7;
    public GUIStyle style8;
    public UnityScript.Lang.Array scorerecord = new UnityScript.Lang.Array();
    public Texture2D Background;
    private bool enternam;
    public int score;
    public int playerindex;
    public float originalWidth = 320f;
    public float originalHeight = 480f;
    private Vector3 scale;
    public AudioSource buttonclick;
    
    public virtual void Start()
    {
        // Score is the result of the run that just ended. It is checked against the table on every
        // GUI pass.
        score = PlayerPrefs.GetInt("Score");
        gamesound = PlayerPrefs.GetInt("sound");
        if (gamesound == 1)
        {
            audio1.Play();
        }
        showAds();
    }
    
    public virtual void OnGUI()
    {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
            return;
        }
        GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), Background);
        // The table is updated on every GUI pass, several times a frame. The same score run
        // through it again therefore has to leave the table unchanged.
        playerrecordupdate();
        // Score2 is the best saved score and Score is the last run's. Both are read from
        // PlayerPrefs on every pass.
        GUI.Label(new Rect(originalWidth - 208, originalHeight - 183, 250, 150), PlayerPrefs.GetInt("Score2").ToString(), 
            gameoverstyle2);
        GUI.Label(new Rect(originalWidth - 208, originalHeight - 276, 250, 150), PlayerPrefs.GetInt("Score").ToString(), 
            gameoverstyle2);
        if (GUI.Button(new Rect(originalWidth - 160, originalHeight - 160, 165, 167), string.Empty, style4))
        {
            // gamesound is read once in Start, so the click sound follows the setting saved when
            // the screen opened.
            if (gamesound == 1)
            {
                buttonclick.Play();
            }
            Application.OpenURL("https://play.google.com/store/apps/developer?id=cyvarel");
        }
        if (GUI.Button(new Rect(originalWidth - 293, originalHeight - 130, 104, 37), string.Empty, style5))
        {
            if (gamesound == 1)
            {
                buttonclick.Play();
            }
            Application.LoadLevel(0);
        }
        if (GUI.Button(new Rect(originalWidth - 293, originalHeight - 73, 104, 38), string.Empty, style6))
        {
            if (gamesound == 1)
            {
                buttonclick.Play();
            }
            Application.LoadLevel(1);
        }
        GUI.matrix = svMat;
    }
    
    public virtual void playerrecordupdate()
    {
        // The three saved scores are loaded and sorted in ascending order, so index 0 is the
        // lowest and index 2 the highest, whatever keys they came from.
        scorerecord[2] = PlayerPrefs.GetInt("Score2");
        scorerecord[1] = PlayerPrefs.GetInt("Score1");
        scorerecord[0] = PlayerPrefs.GetInt("Score0");
        scorerecord.Sort();
        int lowest = RuntimeServices.UnboxInt32(scorerecord[0]);
        // A score below all three saved ones leaves the table as it is.
        if (score < lowest)
        {
            return;
        }
        int best = RuntimeServices.UnboxInt32(scorerecord[2]);
        // A score equal to or above the best goes to Score2; with 10, 20, 30 saved, a score of 40
        // moves 20 and 30 down to Score0 and Score1. A tie moves nothing, so the table keeps its
        // place when it is checked again.
        if (score >= best)
        {
            if (score > best)
            {
                PlayerPrefs.SetInt("Score0", RuntimeServices.UnboxInt32(scorerecord[1]));
                PlayerPrefs.SetInt("Score1", best);
            }
            PlayerPrefs.SetInt("Score2", score);
            // enternam and playerindex record which slot the score reached, with 2 for the best.
            enternam = true;
            playerindex = 2;
        }
        else
        {
            int second = RuntimeServices.UnboxInt32(scorerecord[1]);
            // With 10, 20, 30 saved, a score of 25 goes to Score1 and pushes 20 down to Score0,
            // and 15 goes to Score0.
            if (score > second && score < best || score == second)
            {
                // A tie with the second score writes Score1 again and leaves Score0 unchanged.
                if (score > second)
                {
                    PlayerPrefs.SetInt("Score0", second);
                }
                PlayerPrefs.SetInt("Score1", score);
                enternam = true;
                playerindex = 1;
            }
            // When the lowest and second scores are equal, a score equal to both passes both
            // tests. Each test then rewrites its key with the value it already holds.
            if (score > lowest && score < second || score == lowest)
            {
                PlayerPrefs.SetInt("Score0", score);
                enternam = true;
                playerindex = 0;
            }
        }
    }
    
    public virtual void showAds()
    {
        // Asks both ad SDKs in turn for an interstitial. Start calls this once when the screen
        // opens.
        HZInterstitialAd.show(string.Empty);
        Chartboost.showInterstitial(CBLocation.Default);
    }
}
