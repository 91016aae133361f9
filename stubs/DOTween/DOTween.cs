// Stand-in for DOTween (Demigiant, DG.Tweening): the static DOTween class. It keeps the live tweens
// and advances them once a frame from the engine's frame loop (Engine.OnFrame, after Update, by the
// frame's scaled delta time); a tween whose Unity target has been destroyed is killed there.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();

        static DOTween()
        {
            Engine.OnFrame += Update;
            Engine.OnReset += () => { foreach (var t in s_Tweens) t.active = false; s_Tweens.Clear(); };
        }

        internal static void Add(Tween t) => s_Tweens.Add(t);
        internal static void Remove(Tween t) => s_Tweens.Remove(t);

        static void Update(float dt)
        {
            foreach (var t in s_Tweens.ToArray())
            {
                if (!t.active || t.paused) continue;
                if (t.target is Object o && o.m_Destroyed) t.Kill();
                else t.Update(dt);
            }
        }

        /// <summary>Tweens a float from startValue to endValue, handing each value to the setter.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
            => new TweenerCore<float, float, FloatOptions>
            {
                startValue = startValue, endValue = endValue, duration = duration, setter = setter,
                lerp = (a, b, t) => a + (b - a) * t,
            };

        /// <summary>Kills the live tweens with this target; with complete they first go to their end.
        /// Returns how many were killed.</summary>
        public static int Kill(object target, bool complete = false)
            => ForTarget(target, t => { t.Kill(complete); return true; });

        /// <summary>Runs the action on each live tween of the target; counts those it returned true for.</summary>
        internal static int ForTarget(object target, System.Func<Tween, bool> action)
        {
            int n = 0;
            foreach (var t in s_Tweens.ToArray())
                if (t.active && ReferenceEquals(t.target, target) && action(t)) n++;
            return n;
        }
    }
}
