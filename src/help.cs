using UnityEngine;

/// <summary>
/// Help screen drawn at 320x480 and scaled to the screen, with one button that returns to scene 0.
/// </summary>
[System.Serializable]
public class help : MonoBehaviour {
	
	public GUIStyle style1;
	
	
	public Texture2D helpgui;

	
	public int gamesound;
	
	public float originalWidth = 320;
    public float originalHeight = 480;
	
	 private Vector3 scale;
	
	  public AudioSource buttonclick;
	  
	  public AudioSource BackGroundMusic;
	  
	// Use this for initialization
	public virtual void Start () {
	
	// Read once here, so the "sound" setting is fixed while this screen is open.
	gamesound = PlayerPrefs.GetInt("sound");
    
	if(gamesound == 1)
	{   BackGroundMusic.Play(); 
	
	}
	
	}
	
	public virtual void  OnGUI () {
		

		// Escape quits the application; the help screen is skipped on that pass.
		if(Input.GetKey(KeyCode.Escape))
			Application.Quit();
		else {
		
		// Set the width-scale and height-scale variables in case the 
        // screen has been resized
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        
        // Backup the current GUI matrix
        Matrix4x4 orgMatrix = GUI.matrix;
        
        // Set the GUI matrix to the new values so that OnGUI 
        // knows how to resize all of the GUI
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        
        GUI.DrawTexture (new Rect(0, 0, originalWidth, originalHeight), helpgui);
		
		// The button rectangle is in 320x480 reference units and must line up with the art in
		// helpgui.
		if(GUI.Button(new Rect(184,404,117,38), "", style1))
		{   	
		if(gamesound == 1)
		{   
			buttonclick.Play(); 
		
		}
			
			
			// Scene index 0 is loaded whatever the build order holds at that index.
			Application.LoadLevel(0);
		}
        
        // Set the matrix back to the original in case there are
        // any other GUI controls being used
        GUI.matrix = orgMatrix;
		}
	}

	public virtual void Main () {
	}
}
