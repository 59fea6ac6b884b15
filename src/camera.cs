/*
 * Follows the selected bike after each frame's movement. The camera matches the bike's z, sits
 * height above it and distance along x from it, then aims at it.
 */
using UnityEngine;

[System.Serializable]
public class camera : MonoBehaviour {
	
	public Transform target;
	
	public int bikeselected = 1;
	
	public float distance = 10.0f;
	public float height = 2.6f;

    public bikecontrol targetscript;
	
	
	// Use this for initialization
	public virtual void Start () {
		if(bikeselected == 1){
			
			target = GameObject.Find("bikemen").transform;

			targetscript = (bikecontrol)GameObject.Find("bikemen").GetComponent(typeof(bikecontrol));
	}
	else if(bikeselected == 2){
		
		target = GameObject.Find("Bike22").transform;

		targetscript = (bikecontrol)GameObject.Find("Bike22").GetComponent(typeof(bikecontrol));
			
			
	}
		
	}
	
	// Update is called once per frame
	public virtual void LateUpdate () {
		if(!target)
			return;
		
		// While the bike's hit flag is 1, the camera stops updating and stays where it was.
		// Example: a target at (0, 1, 50) puts the camera at (10, 3.6, 50).
		if(targetscript.hit != 1){

		
			float tempf = target.position.z;
			Vector3 tempcampos = transform.position;
		
			tempcampos.z = tempf;
			transform.position = tempcampos;

		float tempf1 = target.position.y+height;
		Vector3 tempcampos1 = transform.position;
		
		tempcampos1.y = tempf1;
		transform.position = tempcampos1;

		
		
  		float tempf2 = target.position.x+distance;
		Vector3 tempcampos2 = transform.position;
  
  		tempcampos2.x = tempf2;
  		transform.position = tempcampos2;
		
	transform.LookAt(target);

		}
		
	
	}
	
	public virtual void Main () {
	}
}
