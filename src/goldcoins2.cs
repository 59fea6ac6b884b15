using UnityEngine;
using System.Collections;

/// <summary>
/// Same as goldcoins but worth 20 points and shows "+20".
/// </summary>
[System.Serializable]
public class goldcoins2 : MonoBehaviour {
	
	
    public float[] Arrayzaxis = new float[] {30, 33.36f, 36.69f, 39.98f};
	
	
	public int xposi;
	
	public int ZPosition;
	
	public GUIStyle style;
	
	public int hit = 0;
	
	public int HeightOffset = 300;

	
	
	public GameObject Player; 
	
	public bikecontrol targetscript;
	
	public GameObject catheffect;
	
	public int bikeselected = 1;
	
	
	public float originalWidth = 320;
    public float originalHeight = 480;

    private Vector3 scale;



	// Use this for initialization
	public virtual void Start () {
		
		if(bikeselected == 1){
			
			Player = GameObject.Find("bikemen");

			targetscript = (bikecontrol)GameObject.Find("bikemen").GetComponent(typeof(bikecontrol));
	}
	else if(bikeselected == 2){
		
		Player = GameObject.Find("Bike22");

		targetscript = (bikecontrol)GameObject.Find("Bike22").GetComponent(typeof(bikecontrol));
	}
	
	 
	
		Color startcolor = style.normal.textColor;
		startcolor.a = 1;
		style.normal.textColor = startcolor;
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider hiter) {
	   // Only the player's collider triggers the pickup.
	   if (hiter.collider == Player.collider) { 
	 		
			hit = 1;
			targetscript.Coins += 1;
			
			targetscript.playerscore += 20;
			
			Instantiate(catheffect, transform.position, transform.rotation);
			// Sound plays only when the saved "sound" setting is exactly 1.
			if(PlayerPrefs.GetInt("sound") == 1){
				
			audio.Play();
			}
			yield return StartCoroutine(FadeOutAfterTime(0.1f));
		
		}
		
	}
	
	public virtual void OnGUI () {
		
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
		
		// Label y is 480 - HeightOffset in reference units, and it shifts as HeightOffset
		// grows.
		if(hit == 1)
		GUI.Label(new Rect(originalWidth/2-100, originalHeight-HeightOffset, 100, 20), "+20" , style);
        
        // Set the matrix back to the original in case there are
        // any other GUI controls being used
        GUI.matrix = orgMatrix;
		
	}
	
	
	public virtual IEnumerator FadeOutAfterTime ( float time  ) {
    // Wait for the specified delay before running the animation code
	
    yield return new WaitForSeconds (time);
	
	
	yield return StartCoroutine(fade());
  }  

  
  public virtual IEnumerator fade() {
	// Each frame takes 0.05 alpha, about 20 frames from opaque to hidden.
	while (style.normal.textColor.a > 0) {
				
				Color fadecolor = style.normal.textColor;
				fadecolor.a = fadecolor.a - 0.05f;
				style.normal.textColor = fadecolor; 
				
				HeightOffset = HeightOffset + 1;
				
				yield return null;
			 }
			
			// Hides the label, then resets alpha so the next pickup starts opaque; HeightOffset
			// keeps its raised value.
			hit = 0;
			
			Color resetcolor = style.normal.textColor;
			resetcolor.a = 1;
			style.normal.textColor = resetcolor;
	
}

	public virtual void Main () {
	}
}
