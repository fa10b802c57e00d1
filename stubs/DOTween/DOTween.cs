// Stand-in for the DOTween tween library, written for this project from the way the game scripts
// call it. Tweens advance by the scaled delta time from one hidden runner object, read their start
// value on their first update, and are dropped quietly when their target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InExpo }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public class Tweener
    {
        // Values travel as a Vector3 whatever the tween animates: a single float uses x only.
        internal readonly UnityEngine.Object target;
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly float duration;
        private Vector3 startValue, endValue;
        private float elapsed;
        private Ease ease = Ease.Linear;
        private bool isFrom, started;
        private TweenCallback onComplete;
        internal bool paused, killed;

        internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            DOTween.Add(this);
        }

        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener From() { isFrom = true; return this; }

        // Returns true when the tween is finished and must leave the list.
        internal bool Step(float deltaTime)
        {
            if (!started)
            {
                started = true;
                startValue = getter();
                if (isFrom)
                {
                    (startValue, endValue) = (endValue, startValue);
                    setter(startValue);
                }
            }
            elapsed += deltaTime;
            float t = duration <= 0f ? 1f : MathF.Min(elapsed / duration, 1f);
            setter(startValue + (endValue - startValue) * Evaluate(t));
            if (t < 1f)
            {
                return false;
            }
            killed = true;
            onComplete?.Invoke();
            return true;
        }

        private float Evaluate(float t)
        {
            if (ease == Ease.InExpo)
            {
                return t == 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
            }
            return t;
        }
    }

    public static class DOTween
    {
        private static readonly List<Tweener> tweens = new List<Tweener>();
        private static Runner runner;

        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) => EnsureRunner();

        public static void KillAll()
        {
            foreach (Tweener tween in tweens)
            {
                tween.killed = true;
            }
            tweens.Clear();
        }

        internal static void Add(Tweener tween)
        {
            EnsureRunner();
            tweens.Add(tween);
        }

        // Applies an action to every live tween of the target (DOKill, DOPause, DOPlay).
        internal static void ForTarget(UnityEngine.Object target, Action<Tweener> action)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (!tween.killed && ReferenceEquals(tween.target, target))
                {
                    action(tween);
                }
            }
        }

        internal static void Kill(Tweener tween)
        {
            tween.killed = true;
            tweens.Remove(tween);
        }

        private static void EnsureRunner()
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                runner = go.AddComponent<Runner>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
        }

        // A copy is walked so tweens made or killed by an OnComplete do not disturb this frame.
        internal static void StepAll(float deltaTime)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.killed)
                {
                    continue;
                }
                if (tween.target == null || (!tween.paused && tween.Step(deltaTime)))
                {
                    Kill(tween);
                }
            }
        }

        internal class Runner : MonoBehaviour
        {
            void Update() => StepAll(Time.deltaTime);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => new Vector3(target.position.x, 0f, 0f),
                v => target.position = new Vector3(v.x, target.position.y, target.position.z),
                new Vector3(endValue, 0f, 0f), duration);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => new Vector3(target.localPosition.x, 0f, 0f),
                v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z),
                new Vector3(endValue, 0f, 0f), duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            new Tweener(target, () => new Vector3(target.anchoredPosition.x, 0f, 0f),
                v => target.anchoredPosition = new Vector2(v.x, target.anchoredPosition.y),
                new Vector3(endValue, 0f, 0f), duration);

        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            new Tweener(target, () => new Vector3(target.color.a, 0f, 0f),
                v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x),
                new Vector3(endValue, 0f, 0f), duration);

        public static void DOKill(this Transform target) => DOTween.ForTarget(target, DOTween.Kill);
        public static void DOPause(this Transform target) => DOTween.ForTarget(target, t => t.paused = true);
        public static void DOPlay(this Transform target) => DOTween.ForTarget(target, t => t.paused = false);
    }
}
