/*
 * Fades the material's _AllPower value down from startStr, at a rate of speed times startStr per
 * second.
 */
using System;
using UnityEngine;
[Serializable]
public class SM_TransRimShaderFader : MonoBehaviour
{
    public float startStr = 2;
    public float speed = 3;
    private float timeGoes;
    private float currStr;
    
    public virtual void Update()
    {
        // With the defaults 2 and 3, timeGoes grows by 6 a second, so the strength reaches 0 after
        // a third of a second and then keeps falling below zero.
        timeGoes += Time.deltaTime * speed * startStr;
        currStr = startStr - timeGoes;
        renderer.material.SetFloat("_AllPower", currStr);
    }
}
