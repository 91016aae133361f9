// Stand-in for DOTween (Demigiant, DG.Tweening): the tween itself. A tween moves a value from its
// start to its end over its duration, frame by frame, after its delay, with its ease and loops;
// DOTween.cs advances every live tween once a frame from the engine's frame loop.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }
    public enum LoopType { Restart, Yoyo }

    /// <summary>One running animation; DOTween's frame loop calls Update while it is alive.</summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration, delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;          // DOTween's default ease
        internal TweenCallback onComplete;
        internal bool active = true, paused, started;
        bool m_Completed;
        double m_Waited, m_Position;                // in double, so that n frames of 1/n s make 1 s
        int m_CompletedLoops;
        const double k_Epsilon = 1E-5;

        internal Tween() { DOTween.Add(this); }

        /// <summary>Reads the start value from the target (when the delay is over).</summary>
        internal abstract void Startup();
        /// <summary>Sets the target to the value at eased fraction t (0 start, 1 end).</summary>
        internal abstract void Apply(float t);

        internal void Update(float dt)
        {
            if (m_Waited < delay)
            {
                m_Waited += dt;
                if (m_Waited < delay - k_Epsilon) return;
                dt = (float)Math.Max(0.0, m_Waited - delay);
                m_Waited = delay;
            }
            if (!started && !Start()) return;
            if (duration <= 0f)
            {
                if (loops != -1) Complete(); else Set(Evaluate(1f, 0));
                return;
            }
            m_Position += dt;
            while (m_Position >= duration - k_Epsilon)
            {
                if (loops != -1 && m_CompletedLoops + 1 >= loops) { Complete(); return; }
                m_CompletedLoops++;
                m_Position = Math.Max(0.0, m_Position - duration);
            }
            Set(Evaluate((float)(m_Position / duration), m_CompletedLoops));
        }

        /// <summary>Goes to the end (the start after an even number of yoyos), calls OnComplete, kills.
        /// Tweens with infinite loops have no end and ignore it, as in DOTween.</summary>
        internal bool Complete()
        {
            if (!active || m_Completed || loops == -1) return false;
            m_Completed = true;
            if (!started && !Start()) return true;
            if (!Set(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f)) return true;
            if (onComplete != null)
            {
                try { onComplete(); }
                catch (Exception e) { Engine.Report(e); }
            }
            Kill();
            return true;
        }

        internal void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete && Complete()) return;
            active = false;
            DOTween.Remove(this);
        }

        float Evaluate(float fraction, int loop)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1) fraction = 1f - fraction;
            return ease == Ease.Linear ? fraction : -fraction * (fraction - 2f);
        }

        bool Start()
        {
            started = true;
            try { Startup(); return true; }
            catch (Exception e) { return Missing(e); }
        }

        bool Set(float t)
        {
            try { Apply(t); return true; }
            catch (Exception e) { return Missing(e); }
        }

        // DOTween's safe mode: a tween whose target or field has gone is killed with a warning.
        bool Missing(Exception e)
        {
            Debug.LogWarning("DOTween: a tween's target or field is missing or null, the tween is killed (" + e.Message + ")");
            active = false;
            DOTween.Remove(this);
            return false;
        }
    }

    /// <summary>A tween of one value (DOTween's base for every shortcut and DOTween.To).</summary>
    public abstract class Tweener : Tween { }

    /// <summary>Settings chained onto a tween; each returns the tween it was called on.</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (!t.started) t.delay = delay;
            return t;
        }
        /// <summary>-1 loops for ever; 0 counts as 1.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (!t.started) { t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops; t.loopType = loopType; }
            return t;
        }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}

namespace DG.Tweening.Core
{
    using DG.Tweening;

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>Tweens a T1 property through start and end values kept as T2 (the same type except
    /// for rotations, which move through euler angles).</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal T2 startValue, endValue;
        internal DOGetter<T2> getStart;             // null: startValue was given (DOTween.To)
        internal DOSetter<T1> setter;
        internal Func<T2, T2, float, T1> lerp;

        internal override void Startup() { if (getStart != null) startValue = getStart(); }
        internal override void Apply(float t) => setter(lerp(startValue, endValue, t));
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
    public struct QuaternionOptions { }
}
