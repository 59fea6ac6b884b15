using UnityEngine;

[System.Serializable]
public class bikerotation : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		// Spins about the Y axis at 70 degrees per second, independent of frame rate.
		gameObject.transform.Rotate(0, 70* Time.deltaTime, 0);
	}
}
