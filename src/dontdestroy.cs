/*
 * Marks its game object at Start so it survives later scene loads.
 */
using System;

[System.Serializable]
public class dontdestroy : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }
    public virtual void Main()
    {
    }
}
