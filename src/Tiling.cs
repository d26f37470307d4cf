using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls rend's main texture sideways by adding scrollSpeed per second to an offset that jumps
/// from 1 back to -1 and is applied negated.
/// </summary>
public class Tiling : MonoBehaviour {
    public Renderer rend;
    float offset;
    public float scrollSpeed = 0.6f;

    void Update()
    {
       
            
        offset = offset + scrollSpeed * Time.deltaTime;
        if (offset >= 1) offset = -1;
        rend.material.SetTextureOffset("_MainTex", new Vector2(-offset, 0));
       
    }
}
