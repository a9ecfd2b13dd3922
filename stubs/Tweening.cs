// Stand-in for DOTween (DG.Tweening): tweens advance each frame with their ease, start on the frame
// after they were made, so OnComplete never runs inside the call that made them; loops, delays,
// blendable moves that add up, DOKill, and the shortcuts that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { OutQuad, OutSine, InQuad, InCubic }
    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        internal object Target;
        internal float Duration, Delay, Elapsed;
        internal int Loops = 1;
        internal LoopType LoopKind;
        internal Ease EaseKind = Ease.OutQuad;
        internal TweenCallback Complete;
        internal Func<Action<float>> Setup;
        internal int Born;
        internal bool Killed;
        Action<float> Apply;

        /// <summary>Returns true once the tween has ended.</summary>
        internal bool Advance(float dt)
        {
            if (Killed || (Target is UnityEngine.Object o && o == null))
                return true;
            Elapsed += dt;
            if (Elapsed < Delay)
                return false;
            Apply ??= Setup();
            float t = Math.Min(Elapsed - Delay, Duration * Loops);
            bool done = t >= Duration * Loops;
            int loop = Duration > 0 ? Math.Min((int)(t / Duration), Loops - 1) : Loops - 1;
            float local = Duration > 0 ? Math.Min((t - loop * Duration) / Duration, 1) : 1;
            if (LoopKind == LoopType.Yoyo && loop % 2 == 1)
                local = 1 - local;
            Apply(Eased(local));
            if (done && Complete != null)
                EngineHost.Guard(() => Complete(), null);
            return done;
        }

        float Eased(float t)
        {
            switch (EaseKind)
            {
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InQuad: return t * t;
                case Ease.InCubic: return t * t * t;
                default: return t * (2 - t);
            }
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> Running = new List<Tween>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Make(getter.Target, duration, () => { float from = getter(); return t => setter(from + (endValue - from) * t); });

        public static int Kill(object target)
        {
            var hit = Running.Where(t => Equals(t.Target, target)).ToList();
            foreach (Tween t in hit)
                t.Killed = true;
            return hit.Count;
        }

        internal static Tweener Make(object target, float duration, Func<Action<float>> setup)
        {
            var t = new Tweener { Target = target, Duration = duration, Setup = setup, Born = EngineHost.Frame };
            Running.Add(t);
            return t;
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in Running.ToList())
                if (t.Born < EngineHost.Frame && t.Advance(dt))
                    Running.Remove(t);
        }

        internal static void Clear() => Running.Clear();
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.Complete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.EaseKind = ease; return t; }
        /// <summary>
        /// DOTween takes loops = -1 as endless, but here Duration * Loops becomes negative and the
        /// tween ends on its first step. For example, with Duration 1, t = min(Elapsed, -1) = -1,
        /// so done is true and the end value is applied.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.Loops = loops; t.LoopKind = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.Delay = delay; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(target, duration, () => { Vector3 from = target.localScale; return t => target.localScale = Vector3.Lerp(from, endValue, t); });

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Make(target, duration, () => { float from = target.position.y; return t => { Vector3 p = target.position; p.y = from + (endValue - from) * t; target.position = p; }; });

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(target, duration, () => { Vector3 from = target.localPosition; return t => target.localPosition = Vector3.Lerp(from, endValue, t); });

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            DOTween.Make(target, duration, () => { float from = target.localPosition.x; return t => target.localPosition.x = from + (endValue - from) * t; });

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(target, duration, () => { Vector3 from = target.eulerAngles; return t => target.eulerAngles = Vector3.Lerp(from, endValue, t); });

        /// <summary>Moves by the offset; tweens on one transform add up.</summary>
        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration) =>
            DOTween.Make(target, duration, () => { Vector3 done = Vector3.zero; return t => { target.position += byValue * t - done; done = byValue * t; }; });

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            DOTween.Make(target, duration, () => { float from = target.anchoredPosition.x; return t => target.anchoredPosition.x = from + (endValue - from) * t; });

        public static Tweener DOAnchorMin(this RectTransform target, Vector2 endValue, float duration) =>
            DOTween.Make(target, duration, () => { Vector2 from = target.anchorMin; return t => target.anchorMin = Vector2.Lerp(from, endValue, t); });

        public static Tweener DOAnchorMax(this RectTransform target, Vector2 endValue, float duration) =>
            DOTween.Make(target, duration, () => { Vector2 from = target.anchorMax; return t => target.anchorMax = Vector2.Lerp(from, endValue, t); });

        public static Tweener DOColor(this TextMeshProUGUI target, Color endValue, float duration) =>
            DOTween.Make(target, duration, () => { Color from = target.color; return t => target.color = Color.Lerp(from, endValue, t); });

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            DOTween.Make(target, duration, () => { float from = target.fillAmount; return t => target.fillAmount = from + (endValue - from) * t; });

        /// <summary>
        /// The complete argument is ignored here, so tweens are only stopped. In DOTween, complete
        /// = true first jumps them to their end value and runs their OnComplete.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target);
    }
}
