using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen overlay: BeginFade(1) darkens to black, BeginFade(-1) clears it.
/// </summary>
public class Fading : MonoBehaviour
{
    public Image overlay;
    public float fadeSpeed = 2f;
    public float alpha = 1f;
    int fadeDir = -1;

    /// <summary>
    /// Returns the seconds a whole fade takes at fadeSpeed.
    /// </summary>
    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return 1f / fadeSpeed;
    }

    void Update()
    {
        alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
        overlay.enabled = true;
        overlay.color = new Color(0, 0, 0, alpha);
    }

    void OnDisable()
    {
        overlay.enabled = false;
    }
}
