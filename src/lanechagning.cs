/*
 * Moves this object along its local z toward the chosen bike and steers its world z toward a
 * paired waypoint once it is within 40 units. Within 10 units it shows a "+10" label that fades
 * out. Start binds the player and its bikecontrol, claims a waypoint index and saves the start
 * position. OnGUI turns hit into the label and starts fadeaftertime. That coroutine runs fade,
 * which ends the lane change and sends the object back to its start position, then clears hit and
 * restores the label style.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class lanechagning : MonoBehaviour {

	/// <summary>
	/// Offset tables for waypointpositioning, one per z band; Random.Range(0,3) picks index 0, 1 or
	/// 2 from the table that applies.
	/// </summary>
	public float[] lane1 = new float[]{3.2f,6.4f,9.6f};
	public float[] CentreLaneOffsets = new float[]{-3.2f,3.2f,6.4f};
	public float[] MixedLaneOffsets = new float[]{3.2f,-3.2f,-6.4f};
	public float[] lane4 = new float[]{-3.2f,-6.4f,-9.6f};

	public Vector3 dummyposition;
	public GameObject player;
	public GameObject waypoint;
	public int changeline;

	public float ZPosition;
	public int WaypointIndex;
	private Vector3 scale;
	private bool fading;
	public float originalWidth = 320;  // define here the original resolution
	public float originalHeight = 480; // you used to create the GUI contents 
	public carmotion targetscpt;
	public Vector3 posi;
	public int pass;
	public int call;
	public GUIStyle style;
	public int hit;
	public int LabelOffset = 150;
	public object left;
	public bikecontrol targetscript2;
	public int beeta;
	public int bikeselected=1;

	// Use this for initialization
	void Start () {
		if(bikeselected==1)
		{
			player=GameObject.Find("bikemen");
			targetscript2 = (bikecontrol) GameObject.Find("bikemen").GetComponent(typeof(bikecontrol));	
		}
		if(bikeselected==2)
		{
			player=GameObject.Find("Bike22");
			targetscript2 = (bikecontrol) GameObject.Find("Bike22").GetComponent(typeof(bikecontrol));
		}
		posi = gameObject.transform.position;
		Color temp = style.normal.textColor;  
		temp.a = 1;  
		style.normal.textColor = temp;
		// Each instance takes the shared counter and increments it, so instances get consecutive
		// indices in the order their Start runs; the index names the waypoint object found below.
		WaypointIndex=targetscpt.booleanindex;
		targetscpt.booleanindex++;

		waypoint= GameObject.Find("waypointprefeb"+WaypointIndex);
	}
	
	// Update is called once per frame
	void Update () {
		// Forward motion at 20 units per second stops while the bike's hit is 1; inside 40 units
		// of the player, changeline latches to 1 until fade clears it.
		if(targetscript2.hit!=1)
		{
			transform.Translate(0 ,0,20*Time.deltaTime);
			float dist = Vector3.Distance(transform.position, player.transform.position);
			if(dist < 40 && targetscript2.hit!=1){
				changeline=1;
			}
		}
	}
	void FixedUpdate()
	{

		// beeta is a one-shot request: setting it to 1 repositions the waypoint on the next
		// physics step, then it is cleared.
		if(beeta==1){
		waypointpositioning();
		beeta=0;
		}	
				if (changeline == 1) {
					transform.Translate(0 ,0,5*Time.deltaTime);

					// Only world z is steered; MoveTowards never overshoots, and at 5 units per
					// second a 3.2-unit offset closes in about 0.64 seconds.
					float newZ = Mathf.MoveTowards (transform.position.z, waypoint.transform.position.z,5*Time.deltaTime);
						Vector3 position = transform.position;
						position.z = newZ;
						transform.position = position;

				}
			float dist = Vector3.Distance (transform.position, player.transform.position);
			// Only fadeaftertime clears hit, so it stays 1 through the whole fade even after the
			// player moves away.
			if (dist < 10) {
				hit = 1;
			}
		}
	void OnGUI() {

			scale.x = Screen.width/originalWidth; // calculate hor scale
			scale.y = Screen.height/originalHeight; // calculate vert scale
			scale.z = 1;
			Matrix4x4 svMat = GUI.matrix; // save current matrix
			// substitute matrix - only scale is altered from standard
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
	
			if(hit==1)
			{
				GUI.Label(new Rect(originalWidth-130,originalHeight-LabelOffset,50,50),"+10", style);
				// OnGUI can run several times a frame while hit is 1, so only the first pass starts
				// the fade.
				if(!fading)
				{
					fading=true;
					StartCoroutine(fadeaftertime(0.1f));
				}
			}
			GUI.matrix= svMat;
		}
	IEnumerator fadeaftertime(float time)
	{	
		
		// Saved because fade raises LabelOffset every frame to move the label up.
		int offset=LabelOffset;
			yield return new  WaitForSeconds(time);

				yield return StartCoroutine(fade());

		hit=0;

		// The next hit's label starts opaque at the first height.
		Color temp = style.normal.textColor;
		temp.a = 1;
		style.normal.textColor = temp;
		LabelOffset=offset;
		fading=false;
	}
	IEnumerator fade()
	{

		// Alpha drops by 0.01 a frame, so a fade from 1 takes about 100 frames.
		while (style.normal.textColor.a > 0) {
			float a= style.normal.textColor.a - .01f;
			Color temp = style.normal.textColor;
			temp.a = a;  
			style.normal.textColor = temp;
			LabelOffset++;
			yield return null;
			
		}
		yield return new WaitForSeconds (1f);

		// One second after the label fades, the lane change ends and, unless the bike itself is
		// hit, the object jumps back to its Start position.
		changeline = 0;
		if (targetscript2.hit != 1) {
			gameObject.transform.position = posi;
		}
	}
	/// <summary>
	/// Places the waypoint at this object's x, 20 units above it, and at its z plus a random offset
	/// from the table for its z band. For example, z 40 falls in (38,41) and uses lane4, giving
	/// 36.8, 33.6 or 30.4. A z in a gap such as 37.5, or outside 29 to 41, leaves the waypoint
	/// unchanged.
	/// </summary>
	public void waypointpositioning(){
			
			ZPosition = transform.position.z;

		if (ZPosition > 38 && ZPosition < 41) {

			float waypointx=transform.position.x;
			var waypostition = waypoint.transform.position;
			waypostition.x = waypointx;
			waypoint.transform.position= waypostition;
			float waypointy =transform.position.y+20;
			// This local posi shadows the field, so the saved start position is kept.
			var posi = waypoint.transform.position;
			posi.y = waypointy;
			waypoint.transform.position= posi;
			float waypointz =transform.position.z+lane4[Random.Range(0,3)];
			var posit = waypoint.transform.position;
			posit.z = waypointz;
			waypoint.transform.position= posit;
		}
		if (ZPosition > 35 && ZPosition < 37) {

			float waypointx=transform.position.x;
			var waypostition = waypoint.transform.position;
			waypostition.x = waypointx;
			waypoint.transform.position= waypostition;
			float waypointy =transform.position.y+20;
			var posi = waypoint.transform.position;
			posi.y = waypointy;
			waypoint.transform.position= posi;
			float waypointz =transform.position.z+MixedLaneOffsets[Random.Range(0,3)];
			var posit = waypoint.transform.position;
			posit.z = waypointz;
			waypoint.transform.position= posit;
		}
		if (ZPosition > 32 && ZPosition < 34) {

			float waypointx=transform.position.x;
			var waypostition = waypoint.transform.position;
			waypostition.x = waypointx;
			waypoint.transform.position= waypostition;
			float waypointy =transform.position.y+20;
			var posi = waypoint.transform.position;
			posi.y = waypointy;
			waypoint.transform.position= posi;
			float waypointz =transform.position.z+CentreLaneOffsets[Random.Range(0,3)];
			var posit = waypoint.transform.position;
			posit.z = waypointz;
			waypoint.transform.position= posit;
		}
		if (ZPosition > 29 && ZPosition < 31) {
		
			float waypointx=transform.position.x;
			var waypostition = waypoint.transform.position;
			waypostition.x = waypointx;
			waypoint.transform.position= waypostition;
			float waypointy =transform.position.y+20;
			var posi = waypoint.transform.position;
			posi.y = waypointy;
			waypoint.transform.position= posi;
			float waypointz =transform.position.z+lane1[Random.Range(0,3)];
			var posit = waypoint.transform.position;
			posit.z = waypointz;
			waypoint.transform.position= posit;
		}
	}
}
