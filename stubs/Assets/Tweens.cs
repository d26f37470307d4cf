// Small replacements, written from the game's calls, for the tween assets it uses: LeanTween
// (moveLocalX with an ease) and the UI kit's TweenPosition. They move objects on the frame loop.
using UnityEngine;

public enum LeanTweenType { linear, easeInExpo }

/// <summary>One running tween, on the object it moves.</summary>
public class LTDescr : MonoBehaviour
{
    internal float from, to, duration, elapsed;
    internal LeanTweenType ease;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / duration);
        float eased = ease == LeanTweenType.easeInExpo ? (t == 0 ? 0 : (float)System.Math.Pow(2, 10 * (t - 1))) : t;
        if (t >= 1) eased = 1;
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(from + (to - from) * eased, p.y, p.z);
        if (t >= 1) Destroy(this);
    }
}

public static class LeanTween
{
    public static LTDescr moveLocalX(GameObject target, float to, float time)
    {
        LTDescr tween = target.AddComponent<LTDescr>();
        tween.from = target.transform.localPosition.x;
        tween.to = to;
        tween.duration = time;
        return tween;
    }
}

/// <summary>Moves its object's local position from `from` to `to` over `duration` seconds.</summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1;
    float elapsed;
    bool playing;

    public void ResetToBeginning()
    {
        elapsed = 0;
        transform.localPosition = from;
    }

    public void PlayForward() => playing = true;

    void Update()
    {
        if (!playing) return;
        elapsed += Time.deltaTime;
        transform.localPosition = Vector3.Lerp(from, to, elapsed / duration);
        if (elapsed >= duration) playing = false;
    }
}
