/*
 * Runs the same approach, lane-drift and "+10" fade behaviour once, against the "bikemen" player.
 * After the first fade finishes, cross becomes 1, which halts Update's forward motion and
 * changeline trigger for good. Waypoint placement is a coroutine that waits two seconds before
 * sampling the object's z.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class lanechagning1 : MonoBehaviour {
	
	public float[] lane1 = new float[]{3.2f,6.4f,9.6f};
	public float[] CentreLaneOffsets = new float[]{-3.2f,3.2f,6.4f};
	public float[] MixedLaneOffsets = new float[]{3.2f,-3.2f,-6.4f};
	public float[] lane4 = new float[]{-3.2f,-6.4f,-9.6f};
	public float[] Arrayzax = new float[]{30,33.36f,36.69f,39.98f};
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
	public bikecontrol targetscript2;
	public bool IsEnabled=true;
	public int cross;
	/// <summary>
	/// Unlike player, targetscript2 is not looked up here, yet Update reads its hit field every
	/// frame.
	/// </summary>
	void Start () {
		Color temp = style.normal.textColor;  
		temp.a = 1;  
		style.normal.textColor = temp;
		player=GameObject.Find("bikemen");

		
		// The shared carmotion counter hands out consecutive waypoint indices in Start order.
		WaypointIndex=targetscpt.booleanindex;
		targetscpt.booleanindex++;

		
		waypoint= GameObject.Find("waypointprefeb"+WaypointIndex);
		posi = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// cross stays 0 until the first fade completes; while the bike's hit is 1, movement is
		// also frozen.
		if(cross==0 && targetscript2.hit!=1){
			transform.Translate(0 ,0,20*Time.deltaTime);
			float dist = Vector3.Distance(transform.position, player.transform.position);
			if(dist < 40){
				changeline=1;
			}
		}
	}
	void FixedUpdate()
	{
		// While changeline is 1, the object gains 5 units per second along local z and its world z
		// moves toward the waypoint's at 5 units per second without overshooting.
		if (changeline == 1) {
			transform.Translate (0, 0, 5 * Time.deltaTime);

			float newZ = Mathf.MoveTowards (transform.position.z, waypoint.transform.position.z, 5 * Time.deltaTime);
			Vector3 position = transform.position;
			position.z = newZ;
			transform.position = position;

		}
		float dist2 = Vector3.Distance (transform.position, player.transform.position);

		// hit stays 1 until fadeaftertime clears it after the fade, even if the player has moved
		// off.
		if (dist2 < 10) {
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
			// Drawn in the 320x480 layout scaled to the screen; the top edge starts at 480-150 and
			// LabelOffset moves it up as it fades.
			GUI.Label(new Rect(originalWidth-130,originalHeight-LabelOffset,50,20),"+10", style);
			// OnGUI runs several times a frame while hit is 1, so only the first pass starts the
			// fade.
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
		// Saved so the label returns to its first height after fade has raised LabelOffset once
		// per frame.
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
	 
		// Takes about 100 frames from full alpha.
		while (style.normal.textColor.a > 0) {
			float a= style.normal.textColor.a - .01f;
			Color temp = style.normal.textColor;
			temp.a = a;  
			style.normal.textColor = temp;
			LabelOffset++;
			yield return null;
			
		}
			// The five-second hold keeps the object in its new lane before it returns to its Start
			// position. Setting cross afterwards means a later hit still shows the label but never
			// restarts movement.
			yield return new WaitForSeconds (5);

		if(targetscript2.hit!=1){
		gameObject.transform.position=posi;
		}
		changeline=0;
		cross=1;
	}

	/// <summary>
	/// Run through StartCoroutine, it samples z two seconds later and picks a table by band:
	/// (38,41) lane4, (35,37) MixedLaneOffsets, (32,34) CentreLaneOffsets, (29,31) lane1. For
	/// example, z 33 uses CentreLaneOffsets and gives a waypoint z of 29.8, 36.2 or 39.4. A z
	/// outside every band leaves the waypoint unchanged.
	/// </summary>
	public IEnumerator waypointpositioning(){
		yield return new WaitForSeconds(2);
		ZPosition=transform.position.z;
		
			if (ZPosition > 38 && ZPosition < 41) {
				float waypointx=transform.position.x;
				var waypostition = waypoint.transform.position;
				waypostition.x = waypointx;
				waypoint.transform.position= waypostition;
				float waypointy =transform.position.y+20;
				// This local posi is separate from the field, so the saved start position is kept.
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
