/*
 * Runs the bike selection menu. Start reads the sound setting, parks bikes 2 and 3 at their dummy
 * positions, and adds the coins stored under "Coins" to the running total in "PreviousGamesCoins",
 * then resets "Coins" to zero. OnGUI draws a layout written in 320x480 coordinates and scaled to
 * the screen. It shows that total and the unlock label for the bike chosen by counter. The arrow
 * buttons cycle counter and move bikes between their display and dummy positions. Play loads scene
 * 1 only for the first bike; otherwise it opens an alert, whose "no thanks" button leads to the
 * unlock-all panel.
 */
using UnityEngine;

[System.Serializable]
public class bikeselection : MonoBehaviour {
	
	public int totalCoins;
	public int Currentgamecoins;
	public int PreviousGamesCoins;
	public int totalcoins;
	
	public GUIStyle Selectionstyle;
	public GUIStyle style2;
	public GUIStyle style3;
	public GUIStyle style4;
	public GUIStyle style5;
	public GUIStyle style6;
	public GUIStyle style9;
	public GUIStyle buystyle;
	public GUIStyle nothanksstyle;
	public GUIStyle nothanksstyle2;
	public GUIStyle Unlockall;
	
	/// <summary>
	/// Index of the bike on display, 1 to 3; it starts at 1 because Start leaves bike1 where the
	/// scene placed it.
	/// </summary>
	public int counter=1;
	public GameObject bike1;
	public GameObject bike2;
	public GameObject bike3;
	
	public Vector3 position1;
	public Vector3 position2;
	public Vector3 position3;
	
	public Vector3 dummyposition1;
	public Vector3 dummyposition2;
	public Vector3 dummyposition3;
	
	public float originalWidth = 320;
	public float originalHeight = 480;
	
	private Vector3 scale;
	
	public Texture2D Alertbox;
	public Texture2D Unlockallbox;

	/// <summary>
	/// When Unlockalltexture is true, OnGUI draws only the unlock-all panel and none of the menu,
	/// so that panel takes precedence over the alert.
	/// </summary>
	public bool alertbox;
	public bool Unlockalltexture;
	
	public AudioSource buttonclick;
	
	public int gamesound;
	
	public void Start () {
		
		// A value of 1 enables the music and the click sounds; an absent key reads as 0 and keeps
		// everything silent.
		gamesound=PlayerPrefs.GetInt("sound");
		if(gamesound==1)
		{
		audio.Play();
		}

		// Unselected bikes are parked at these points, each with all three coordinates equal.
		dummyposition1.x=dummyposition1.y=dummyposition1.z=50;
			dummyposition2.x=dummyposition2.y=dummyposition2.z=60;
			dummyposition3.x=dummyposition3.y=dummyposition3.z=70;
		
		position1.x=58.2f;
		position1.y=0.3f;
		position1.z=96.7f;
		
		position2.x=58.2f;
		position2.y=0.424f;
		position2.z=96.7f;
		
		position3.x=58.3f;
		position3.y=0.2f;
		position3.z=96.34f;
		
		bike2.transform.position=dummyposition2;
		bike3.transform.position=dummyposition3;
		
		
		// With Coins=40 and a total of 0, the total becomes 40; with Coins=25 and a total of 40,
		// it becomes 65. In both branches "Coins" is reset to 0.
		if(PlayerPrefs.GetInt("PreviousGamesCoins")==0)
		{
			totalCoins=PlayerPrefs.GetInt("Coins");
			PlayerPrefs.SetInt("Coins",0);
			PlayerPrefs.SetInt("PreviousGamesCoins",totalCoins);
			
		}
		else
		{
			
			Currentgamecoins= PlayerPrefs.GetInt("Coins");
			PlayerPrefs.SetInt("Coins",0);
			PreviousGamesCoins=PlayerPrefs.GetInt("PreviousGamesCoins");
			totalCoins=Currentgamecoins  + PreviousGamesCoins ;
			PlayerPrefs.SetInt("PreviousGamesCoins",totalCoins);
		}
	}
	
	public void OnGUI () {
		
		// On a 640x960 screen the scale is (2,2), so every Rect below, given in 320x480 units, is
		// doubled.
		scale.x = Screen.width/originalWidth; 
        scale.y = Screen.height/originalHeight; 
        scale.z = 1;
        // The matrix is saved here so it can be restored after drawing.
        Matrix4x4 svMat = GUI.matrix; 
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, scale);
		
		 
		if(Unlockalltexture)
		{
			 GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),Unlockallbox);
		
		// Both panel buttons only play the click and close the panel.
		if(GUI.Button(new Rect(30,358,100,48),"",nothanksstyle2))
		{
			if(gamesound==1)
			{
			buttonclick.Play();
			}
			
			Unlockalltexture=false;
		}
		
		if(GUI.Button(new Rect(192,356,100,48),"",Unlockall))
		{
			if(gamesound==1)
			{
			buttonclick.Play();
			}
			
			Unlockalltexture=false;
		}
		}
		else
		{
		GUI.Label(new Rect(205,88,60,45),PlayerPrefs.GetInt("PreviousGamesCoins").ToString(),style2);
		
		GUI.Label(new Rect(90,-13,136,88),"",Selectionstyle);
		
		GUI.Label(new Rect(42,88,180,140),"Coins In Stock",style2);
		
		if(counter==3)
		{
			GUI.Label(new Rect(203,112,136,88),"600 Coins",style2);
			GUI.Label(new Rect(40,110,136,88),"Unlock by",style2);
		}
		if(counter==2)
		{
			GUI.Label(new Rect(40,110,136,88),"Unlock by",style2);
			GUI.Label(new Rect(203,112,136,88),"300 Coins",style2);
		}
		if(counter==1)
			GUI.Label(new Rect(44,117,136,88),"Unlocked",style2);

		// The alert is drawn on top of the menu, and the menu buttons below stay clickable while
		// it is shown.
		if(alertbox)
		{
			GUI.DrawTexture(new Rect(originalWidth-287,originalHeight-331,255,191),Alertbox);
			
			if(GUI.Button(new Rect(176,280,100,48),"",nothanksstyle))
			{
				if(gamesound==1)
				{
				buttonclick.Play();
				}
				
			alertbox=false;
			Unlockalltexture=true;
			}
			
			if(GUI.Button(new Rect(44,280,100,48),"",buystyle))
			{
				if(gamesound==1)
				{
				buttonclick.Play();
				}
			alertbox=false;
			}
		}
		
		// This button plays the click sound and does nothing else.
		if(GUI.Button(new Rect(0,368,129,72),"",style9))
		{
			if(gamesound==1)
			{
			buttonclick.Play();
			}
			 
		}
		
		// The left and right arrows act the same way and both step forward. For example, counter=2
		// moves bike3 to position3, parks the other two bikes, and sets counter to 3.
		if(GUI.Button(new Rect(0,336,45,45),"",style3))
		{
			if(gamesound==1)
			{
			buttonclick.Play();
			}
			
			if(counter==1)
			{
			bike1.transform.position=dummyposition1;
			bike2.transform.position=position2;
			bike3.transform.position=dummyposition3;
			counter=2;
			}
			else if(counter==2)
			{
			
			bike2.transform.position=dummyposition2;
			bike1.transform.position=dummyposition1;
			
			bike3.transform.position=position3;
			counter=3;
			}
			else if(counter==3)
			{
			bike3.transform.position=dummyposition3;
			bike2.transform.position=dummyposition2;
			
			bike1.transform.position=position1;
			counter=1;
			}
		}
		
		if(GUI.Button(new Rect(276,336,45,45),"",style4))
		{
			if(gamesound==1)
			{
			buttonclick.Play();
			}
			
			if(counter==1)
			{
			bike1.transform.position=dummyposition1;
			bike2.transform.position=position2;
			bike3.transform.position=dummyposition3;
			counter=2;
			}
			else if(counter==2)
			{
			bike2.transform.position=dummyposition2;
			bike1.transform.position=dummyposition1;
			
			bike3.transform.position=position3;
			counter=3;
			}
			else if(counter==3)
			{
			bike3.transform.position=dummyposition3;
			bike2.transform.position=dummyposition2;
			
			bike1.transform.position=position1;
			counter=1;
			}
		}
		
		if(GUI.Button(new Rect(0,435,104,38),"",style5))
		{
			if(gamesound==1)
			{
			buttonclick.Play();
			}
			// Only bike 1, shown as "Unlocked", can start the game; the other bikes raise the
			// alert instead.
			if(counter==1)
			Application.LoadLevel(1);
			else
			{
			alertbox=true;
			}
		}
		
		if(GUI.Button(new Rect(220,435,104,38),"",style6))
		{
			if(gamesound==1)
			{
			buttonclick.Play();
			}
			Application.LoadLevel(0);
		}
		}
 GUI.matrix = svMat;  
    }
}
