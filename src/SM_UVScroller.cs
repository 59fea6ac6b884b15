/*
 * Scrolls the main texture of one material slot by moving its offset at speedX and speedY units
 * per second.
 */
using System;
using UnityEngine;
[Serializable]
public class SM_UVScroller : MonoBehaviour
{
    public int targetMaterialSlot;
    public float speedY = 0.5f;
    public float speedX;
    private float timeWentX;
    private float timeWentY;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        timeWentY += Time.deltaTime * speedY;
        timeWentX += Time.deltaTime * speedX;
        // targetMaterialSlot has to index an existing entry of renderer.materials, or this line
        // throws every frame.
        renderer.materials[targetMaterialSlot].SetTextureOffset("_MainTex", new Vector2(timeWentX, timeWentY));
    }
}
