using UnityEngine;
using System.Collections;

/// <summary>
/// The rider: rides forward along the road until it strikes traffic, steers across the lanes on the
/// arrow keys, keeps this race's coins and score, and opens the game over two seconds after a crash.
/// </summary>
[System.Serializable]
public class bikecontrol : MonoBehaviour {
	
	public int varfortrafic;
	
	public int hit;
	
	public int Coins;
	
	public int playerscore;
	
	public float speed = 40;
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(hit != 1){
			
			transform.Translate(0, 0, speed*Time.deltaTime);
			
			Vector3 position = transform.position;
			if(Input.GetKey(KeyCode.LeftArrow))
				position.z = Mathf.MoveTowards(position.z, 30, 8*Time.deltaTime);
			if(Input.GetKey(KeyCode.RightArrow))
				position.z = Mathf.MoveTowards(position.z, 39.98f, 8*Time.deltaTime);
			transform.position = position;
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		
		if(hit != 1){
			
			hit = 1;
			PlayerPrefs.SetInt("Score", playerscore);
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + Coins);
			StartCoroutine(gameover());
		}
	}
	
	public virtual IEnumerator gameover () {
		
		yield return new WaitForSeconds(2);
		
		Application.LoadLevel(3);
	}
}
