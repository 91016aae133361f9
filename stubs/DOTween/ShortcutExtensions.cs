// Stand-in for DOTween (Demigiant, DG.Tweening): the DO* shortcuts on engine objects that src calls.
// Each tween has the object as its target and reads its start value from it when it starts (after
// its delay); DOKill, DOComplete and DOPause act on every tween of a target.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // ---- audio, light, material, colour -------------------------------------------------------
        public static TweenerCore<float, float, FloatOptions> DOFade(this AudioSource target, float endValue, float duration)
            => Make<float, float, FloatOptions>(target, () => target.volume, x => target.volume = x, Mathf.Clamp01(endValue), duration, Lerp);

        public static TweenerCore<float, float, FloatOptions> DOIntensity(this Light target, float endValue, float duration)
            => Make<float, float, FloatOptions>(target, () => target.intensity, x => target.intensity = x, endValue, duration, Lerp);

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Light target, Color endValue, float duration)
            => Make<Color, Color, ColorOptions>(target, () => target.color, x => target.color = x, endValue, duration, Lerp);

        /// <summary>
        /// DOTween's DOFloat first checks HasProperty; when the material lacks the property, it
        /// logs a warning and returns null. This stub has no such check and always builds the
        /// tween.
        /// </summary>
        public static TweenerCore<float, float, FloatOptions> DOFloat(this Material target, float endValue, string property, float duration)
            => Make<float, float, FloatOptions>(target, () => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration, Lerp);

        /// <summary>Fades an Image's or Text's alpha.</summary>
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
            => Fade(target, () => target.color, x => target.color = x, endValue, duration);

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
            => Fade(target, () => target.color, x => target.color = x, endValue, duration);

        // ---- transforms -----------------------------------------------------------------------------
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration)
            => Make<Vector3, Vector3, VectorOptions>(target, () => target.position, x => target.position = x, endValue, duration, Lerp);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration)
            => Make<Vector3, Vector3, VectorOptions>(target, () => target.position, x => target.position = x, new Vector3(0f, endValue, 0f), duration,
                (a, b, t) => { var p = target.position; p.y = Lerp(a.y, b.y, t); return p; });

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration)
            => Make<Vector3, Vector3, VectorOptions>(target, () => target.localPosition, x => target.localPosition = x, endValue, duration, Lerp);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration)
            => Make<Vector3, Vector3, VectorOptions>(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0f, endValue, 0f), duration,
                (a, b, t) => { var p = target.localPosition; p.y = Lerp(a.y, b.y, t); return p; });

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
            => Make<Vector3, Vector3, VectorOptions>(target, () => target.localScale, x => target.localScale = x, endValue, duration, Lerp);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        /// <summary>Rotates to the euler angles the short way round on each axis (DOTween's RotateMode.Fast).</summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration)
            => Make<Quaternion, Vector3, QuaternionOptions>(target, () => target.eulerAngles, x => target.rotation = x, endValue, duration,
                (a, b, t) => Quaternion.Euler(a.x + Mathf.DeltaAngle(a.x, b.x) * t, a.y + Mathf.DeltaAngle(a.y, b.y) * t, a.z + Mathf.DeltaAngle(a.z, b.z) * t));

        /// <summary>Shakes the local position through vibrato swings a second, each turned back from the
        /// last by up to randomness degrees, shrinking to nothing; it ends where it started.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness)
        {
            int n = Mathf.Max(2, (int)(vibrato * duration));
            var path = new Vector3[n + 1];
            Vector3 dir = RandomDirection();
            for (int i = 1; i < n; i++)
            {
                dir = Quaternion.AngleAxis(Random.Range(-randomness, randomness), RandomDirection()) * -dir;
                path[i] = dir * strength * (1f - (i - 1f) / (n - 1f));
            }
            return Make<Vector3, Vector3, VectorOptions>(target, () => target.localPosition, x => target.localPosition = x, Vector3.zero, duration,
                (a, b, t) =>
                {
                    float f = Mathf.Clamp(t, 0f, 1f) * n;
                    int i = Mathf.Min((int)f, n - 1);
                    return a + Lerp(path[i], path[i + 1], f - i);
                });
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
            => Make<Vector2, Vector2, VectorOptions>(target, () => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration, Lerp);

        // ---- control by target --------------------------------------------------------------------
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOComplete(this Component target) => DOTween.ForTarget(target, t => t.Complete());
        public static int DOPause(this Component target)
            => DOTween.ForTarget(target, t => { bool was = !t.paused; t.paused = true; return was; });

        // ---- helpers ------------------------------------------------------------------------------
        static TweenerCore<T1, T2, TOptions> Make<T1, T2, TOptions>(object target, DOGetter<T2> getter, DOSetter<T1> setter,
            T2 endValue, float duration, System.Func<T2, T2, float, T1> lerp) where TOptions : struct
            => new TweenerCore<T1, T2, TOptions>
            {
                target = target, getStart = getter, setter = setter, endValue = endValue, duration = duration, lerp = lerp,
            };

        /// <summary>Tweens the alpha only; the colour's other channels are read from the target each frame.</summary>
        static TweenerCore<Color, Color, ColorOptions> Fade(object target, DOGetter<Color> getter, DOSetter<Color> setter, float endAlpha, float duration)
            => Make<Color, Color, ColorOptions>(target, getter, setter, new Color(0f, 0f, 0f, endAlpha), duration,
                (a, b, t) => { var c = getter(); c.a = Lerp(a.a, b.a, t); return c; });

        static Vector3 RandomDirection()
        {
            Vector3 v = Random.insideUnitSphere;
            return v.sqrMagnitude > 1E-6f ? v.normalized : Vector3.up;
        }

        static float Lerp(float a, float b, float t) => a + (b - a) * t;
        static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * t;
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        static Color Lerp(Color a, Color b, float t) => a + (b - a) * t;
    }
}
