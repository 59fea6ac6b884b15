using System;
using UnityEngine;
[Serializable]
public class WaterShaderAnimator : MonoBehaviour
{
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Each second the wave x drifts up and y drifts down by up to 0.1 times w; w = 0 stops the
        // drift.
        Vector4 a = renderer.material.GetVector("_WaveAndDistance");
        float b = a.w;
        a.x += Time.deltaTime * 0.1f * b * UnityEngine.Random.value;
        a.y -= Time.deltaTime * 0.1f * b * UnityEngine.Random.value;
        renderer.material.SetVector("_WaveAndDistance", new Vector4(a.x, a.y, a.z, a.w));
    }
}
