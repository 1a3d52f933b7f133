// Stands in for DOTween (DG.Tweening): tweens stepped on the engine's frame loop with DOTween's default ease (OutQuad).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal bool killed;
        internal Func<Action<float>> begin;   // reads the start value, gives the step for an eased position 0..1
        internal Action<float> step;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        internal Tween() { }
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        static DOTween() { Engine.Updating += Update; }

        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(setter.Target, duration, () => { float a = getter(); return t => setter(a * (1 - t) + endValue * t); });
        }

        public static Tween To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(setter.Target, duration, () => { int a = getter(); return t => setter((int)Math.Round(a * (1 - t) + endValue * t)); });
        }

        internal static Tween Add(object target, float duration, Func<Action<float>> begin)
        {
            Tween tween = new Tween { target = target, duration = duration, begin = begin };
            tweens.Add(tween);
            return tween;
        }

        private static void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                // A tween on an object that has been destroyed is dropped, as DOTween's safe mode does.
                if (tween.killed || (tween.target is UnityEngine.Object && (UnityEngine.Object)tween.target == null))
                {
                    tween.killed = true;
                    continue;
                }
                try
                {
                    if (tween.step == null) tween.step = tween.begin();
                    tween.elapsed += Time.deltaTime;
                    float p = tween.duration <= 0 ? 1 : Math.Min(1, tween.elapsed / tween.duration);
                    tween.step(p * (2 - p));
                    if (tween.onUpdate != null) tween.onUpdate();
                    if (p >= 1)
                    {
                        tween.killed = true;
                        if (tween.onComplete != null) tween.onComplete();
                    }
                }
                catch (Exception e)
                {
                    tween.killed = true;
                    Debug.LogException(e);
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    /// <summary>
    /// DOTween's SetEase, SetDelay, SetLoops and other settings are absent here, so each tween runs
    /// once with OutQuad and no delay.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// DOTween's Kill also takes an optional complete argument, which this stub lacks, so a
        /// killed tween never jumps to its end.
        /// </summary>
        public static void Kill(this Tween t) { t.killed = true; }
    }
}
