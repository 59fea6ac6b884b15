using System;
using UnityEngine;
[Serializable]
public class SM_animRandomizer : MonoBehaviour
{
    public AnimationClip[] animList;
    public AnimationClip actualAnim;
    public float minSpeed = 0.7f;
    public float maxSpeed = 1.5f;
    
    public virtual void Start()
    {
        // The integer Range excludes Length, so the index is 0 to Length-1; an empty list throws
        // here.
        actualAnim = animList[UnityEngine.Random.Range(0, animList.Length)];
        animation.Play(actualAnim.name);
        animation[actualAnim.name].speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
    }
}
