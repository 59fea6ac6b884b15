/*
 * Component with only an empty Main, so attaching it adds nothing.
 */
using System;

[System.Serializable]
public class cameramotion : UnityEngine.MonoBehaviour
{
    public virtual void Main()
    {
    }
}
