/*
 * Recycles this object behind the player along x. While its slot in the shared caravailibility
 * array is true, Update moves it to a random distance behind the player's x and a random z, then
 * clears the slot. The slot turns true again when x falls below 190, or on a collision with
 * anything but the "gold" and "bikemen" colliders. It also turns true three seconds after the
 * "+10" label, shown within 10 units of the player, has faded.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class lanechagning2 : MonoBehaviour {
	
	public float[] lane1 = new float[]{3.2f,6.4f,9.6f};
	public float[] CentreLaneOffsets = new float[]{-3.2f,3.2f,6.4f};
	public float[] MixedLaneOffsets = new float[]{3.2f,-3.2f,-6.4f};
	public float[] lane4 = new float[]{-3.2f,-6.4f,-9.6f};
	public float[] Arrayzax = new float[]{30,33.36f,36.69f,39.98f};
	public int[] SpawnXOffsets = new int[]{230,330,430,530,630,730};
	public Vector3 dummyposition;
	public GameObject player;
	public GameObject waypoint;
	public int changeline;
	public float ZPosition;
	public int WaypointIndex;

	public carmotion targetscpt;
	public Vector3 posi;
	public int pass;
	public int call;
	public GUIStyle style;
	public int hit;
	public int LabelOffset = 150;
	public object left;
	public bikecontrol targetscript2;
	private bool fading;
	void Start () {
		Color temp = style.normal.textColor;  
		temp.a = 1;  
		style.normal.textColor = temp;
		player=GameObject.Find("bikemen");
		WaypointIndex=targetscpt.booleanindex;
		targetscpt.booleanindex++;

		
		waypoint= GameObject.Find("waypointprefeb"+WaypointIndex);
		// The band is chosen by the ZPosition field as it stands at Start, not by the transform's
		// z, while the offset is added to the transform's z.
		if(ZPosition > 38 && ZPosition < 41)
		{
			
			float waypointx=transform.position.x;
			var waypostition = waypoint.transform.position;
			waypostition.x = waypointx;
			waypoint.transform.position= waypostition;
			float waypointy =transform.position.y+20;
			var posi = waypoint.transform.position;
			posi.y = waypointy;
			waypoint.transform.position= posi;
			float waypointz =transform.position.z+lane4[Random.Range(0,3)];
			var posit = waypoint.transform.position;
			posit.z = waypointz;
			waypoint.transform.position= posit;
		}
		if(ZPosition > 35 && ZPosition < 37)
		{
			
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
		if(ZPosition > 32 && ZPosition < 34)
		{
			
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
		if (ZPosition > 29 && ZPosition < 31)
		{
			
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
	
	// Update is called once per frame
	void Update () {


		transform.Translate(0 ,0,20*Time.deltaTime);

		// left holds, boxed in an object field, the world direction of this object's local left.
		left = transform.TransformDirection(Vector3.left);


		if(targetscpt.caravailibility[WaypointIndex])
		{
			// Integer Random.Range excludes its upper bound, so Z is one of the four Arrayzax
			// values and X one of the six SpawnXOffsets.
			float Z=Arrayzax[Random.Range(0,4)];
			int X=SpawnXOffsets[Random.Range(0,6)];
			dummyposition.x = player.transform.position.x-X;
			// For example, player x 700 minus 530 gives 170, below 190: only dummyposition.x
			// becomes 1800, the object stays put and the slot stays true for a fresh pick next
			// frame. Player x 1000 minus 230 gives 770, so the object moves to x 770 at the chosen
			// z, keeping its y.
			if (dummyposition.x < 190) {
				dummyposition.x = 1800;
			} else {
				dummyposition.z = Z;

				float k = dummyposition.x;
				var j = gameObject.transform.position;
				j.x = k;
				gameObject.transform.position = j;

				float newZ = dummyposition.z;
				var pos = gameObject.transform.position;
				pos.z = newZ;
				gameObject.transform.position = pos;
			
				// Clearing the slot stops re-placement until FixedUpdate, a collision or fade sets
				// it again.
				targetscpt.caravailibility[WaypointIndex]=false;
			}
		}
	}
	void FixedUpdate()
	{
		if (changeline == 1) {

			float newZ = Mathf.MoveTowards (transform.position.z, waypoint.transform.position.z, 5 * Time.deltaTime);
			Vector3 position = transform.position;
			position.z = newZ;
			transform.position = position;

		}
		float dist = Vector3.Distance (transform.position, player.transform.position);
		
		if (dist < 10) {
			hit = 1;
		}
		// Below 190 on x is the limit Update refuses for spawning, so a passed object is queued
		// for re-placement.
		if (gameObject.transform.position.x < 190) {
			targetscpt.caravailibility[WaypointIndex]=true;
		}

	}
	void OnGUI() {
		
		if(hit==1)
		{
			// No GUI matrix scaling is applied here, so the label sits 100 pixels from the right
			// edge and LabelOffset pixels up from the bottom of the real screen.
			GUI.Label(new Rect(Screen.width-100, Screen.height-LabelOffset,50,20),"+10", style);
			// OnGUI runs several times a frame while hit is 1, so only the first pass starts the
			// fade.
			if(!fading)
			{
				fading=true;
				StartCoroutine(fadeaftertime(0.1f));
			}
		}
	}
	void OnCollisionEnter(Collision collision) {
		// Collisions with the objects named "gold" or "bikemen" do not free the slot.
		if (collision.collider != GameObject.Find ("gold").collider) {
			if (collision.collider != GameObject.Find ("bikemen").collider) {
				Debug.Log ("this one is hitted");
				targetscpt.caravailibility [WaypointIndex] = true;

			}
		}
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
		while (style.normal.textColor.a > 0) {
			float a= style.normal.textColor.a - .01f;
			Color temp = style.normal.textColor;
			temp.a = a;  
			style.normal.textColor = temp;
			LabelOffset++;
			yield return null;
		}
		// Three seconds after the label reaches zero alpha, the slot is freed so Update re-places
		// the object; this happens before fadeaftertime clears hit.
		yield return new WaitForSeconds(3);
		targetscpt.caravailibility [WaypointIndex] = true;
	}

}
