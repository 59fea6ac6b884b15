/*
 * Drifts the material's _WaveAndDistance vector each frame: x rises and y falls by random steps
 * scaled by its w component.
 */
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
        Vector4 wave = renderer.material.GetVector("_WaveAndDistance");
        // Each step is at most a tenth of w per second, so a w of 0 leaves the waves still.
        wave.x += Time.deltaTime * 0.1f * wave.w * UnityEngine.Random.value;
        wave.y -= Time.deltaTime * 0.1f * wave.w * UnityEngine.Random.value;
        renderer.material.SetVector("_WaveAndDistance", wave);
    }
}
