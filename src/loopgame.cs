/*
 * Sends the player's bike back when it comes within 10 units of this object. The bike's x is set
 * to 50 past startp's x, and the bike's varfortrafic counter goes up by one.
 */
using System;
using UnityEngine;
[Serializable]
public class loopgame : MonoBehaviour
{
    public int bikeselected = 1;
    public GameObject player;
    public GameObject startp;
    public bikecontrol bikescript;
    
    public virtual void Start()
    {
        // Only the values 1 and 2 find a bike. Any other value leaves player and bikescript null
        // for Update.
        if (bikeselected == 1)
        {
            player = GameObject.Find("bikemen");
            bikescript = (bikecontrol)GameObject.Find("bikemen").GetComponent(typeof(bikecontrol));
        }
        else if (bikeselected == 2)
        {
            player = GameObject.Find("Bike22");
            bikescript = (bikecontrol)GameObject.Find("Bike22").GetComponent(typeof(bikecontrol));
        }
    }
    
    public virtual void Update()
    {
        float dist = Vector3.Distance(transform.position, player.transform.position);
        // The check runs every frame. If the bike lands within 10 units again, it is moved again
        // and the counter rises on each of those frames.
        if (dist < 10)
        {
            Vector3 position = player.transform.position;
            // Only x changes; y and z keep the bike's current values.
            position.x = startp.transform.position.x + 50;
            player.transform.position = position;
            bikescript.varfortrafic = bikescript.varfortrafic + 1;
        }
    }
}
