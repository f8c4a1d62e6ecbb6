/*
 * Tweens a float from start to end over a duration along one of several easing curves. Create it
 * with CREATE, optionally call Init, then call Update every frame (with Time.deltaTime by default)
 * and read Get. IsCompleted turns true once eased progress reaches 1, and SetToEnd jumps straight
 * to the end.
 */
using UnityEngine;
public class Interpolator
{
    public enum EaseType
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut
    }
    EaseType type;
    float start;
    float end;
    float duration;
    bool done;
    float timer;
    float value;
    public bool steeperCurves = false;

    private Interpolator(EaseType type)
    {
        this.type = type;
    }
    private Interpolator(EaseType type, float start, float end, float duration)
    {
        this.type = type;
        Init(start, end, duration);
    }
    public static Interpolator CREATE(EaseType type)
    {
        return new Interpolator(type);
    }
    public static Interpolator CREATE(EaseType type, float start, float end, float duration)
    {
        return new Interpolator(type, start, end, duration);
    }
    public float GetStart()
    {
        return start;
    }
    public float GetEnd()
    {
        return end;
    }
    public float GetDuration()
    {
        return duration;
    }
    public void Init(float start, float end, float duration)
    {
        this.start = start;
        this.end = end;
        this.duration = duration;
        this.done = false;
        this.timer = 0f;
        this.value = 0f;
    }
    public float Get()
    {
        return value;
    }
    public bool IsCompleted()
    {
        return done;
    }
    public void SetToEnd()
    {
        timer = duration;
        value = end;
        done = true;
    }
    public void Update()
    {
        Update(Time.deltaTime);
    }
    public void Update(float delta)
    {
        timer += delta;

        // The timer is clamped to 0..duration, so overshooting frames and negative deltas cannot
        // push progress outside the curve.
        timer = Mathf.Clamp(timer, 0, duration);

        // A zero duration gives progress 1 before easing, so the curve is evaluated at its end on
        // the first Update.
        float normalizedTime = duration > 0f ? Mathf.Clamp01(timer / duration) : 1f;

        switch (type)
        {
            case EaseType.EaseIn:
                // Quarter sine wave that starts flat: at half time it gives 1 - sin(π/4) ≈ 0.293.
                normalizedTime = 1.0f - Mathf.Sin((0.5f * Mathf.PI) * (1f - normalizedTime));
                if (steeperCurves)
                    normalizedTime = normalizedTime * normalizedTime;
                break;
            case EaseType.EaseOut:
                normalizedTime = Mathf.Sin((0.5f * Mathf.PI) * normalizedTime);
                if (steeperCurves)
                {
                    normalizedTime = 1f - normalizedTime;
                    normalizedTime = 1f - normalizedTime * normalizedTime;
                }
                break;

            case EaseType.EaseInOut:
                // Subtracting one full sine period gives an S curve that is flat at both ends. At
                // a quarter of the time it gives 0.25 - 1/(2π) ≈ 0.091.
                normalizedTime = normalizedTime - Mathf.Sin(normalizedTime * 2f * Mathf.PI) / (2f * Mathf.PI);
                if (steeperCurves)
                {
                    // The steeper variant maps progress to -1..1, squares the distance from each
                    // end and maps back, so 0.091 becomes about 0.0166.
                    normalizedTime = normalizedTime * 2f - 1f;
                    float sign = Mathf.Sign(normalizedTime);
                    normalizedTime = 1f - Mathf.Abs(normalizedTime);
                    normalizedTime = 1f - normalizedTime * normalizedTime;
                    normalizedTime = sign * normalizedTime * 0.5f + 0.5f;
                }
                break;
            case EaseType.BounceIn:
                normalizedTime = BounceLogic(normalizedTime);
                break;
            case EaseType.BounceOut:
                // Mirrors the bounce curve in both time and value.
                normalizedTime = 1f - BounceLogic(1f - normalizedTime);
                break;
        }


        // Linear matches no case above, so its progress maps to the value directly.
        value = (normalizedTime) * (end - start) + start;
        if (normalizedTime >= 1f)
            done = true;
    }


    /// <summary>
    /// Piecewise parabolas with the factor 7.5625 = 2.75². For example, 0.2 falls in the first
    /// segment (below 1/2.75 ≈ 0.364) and gives 7.5625 × 0.04 = 0.3025, and 1 gives exactly 1.
    /// </summary>
    float BounceLogic(float val)
    {
        if (val < (1 / 2.75f))
        {
            val = 7.5625f * val * val;
        }
        else if (val < (2 / 2.75f))
        {
            val -= (1.5f / 2.75f);
            val = (7.5625f * val * val + 0.75f);
        }
        else if (val < (2.5f / 2.75f))
        {
            val -= (2.25f / 2.75f);
            val = (7.5625f * val * val + .9375f);
        }
        else
        {
            val -= (2.625f / 2.75f);
            val = (7.5625f * val * val + .984375f);
        }
        return val;
    }
}
