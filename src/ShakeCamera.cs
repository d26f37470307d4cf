using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the camera it is on for shakeTime seconds, then puts it back where it was.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    public float shakeTime = 0.5f;
    public float shakeAmount = 0.2f;

    public void ShakeCameraMine()
    {
        StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {
        Vector3 startPosition = transform.localPosition;
        float endTime = Time.time + shakeTime;
        float side = 1;
        while (Time.time < endTime)
        {
            transform.localPosition = startPosition + new Vector3(side * shakeAmount, -side * shakeAmount, 0);
            side = -side;
            yield return null;
        }
        transform.localPosition = startPosition;
    }
}
