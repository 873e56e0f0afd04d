// Stand-in for DOTween: not its code. Tweens interpolate linearly over the engine stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal Action<float> apply;
        float elapsed;
        int loops = 1;
        TweenCallback onComplete;

        /// <summary>-1 restarts the tween for ever.</summary>
        public Tweener SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>False once the tween has ended.</summary>
        internal bool Tick(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < duration)
            {
                apply(elapsed / duration);
                return true;
            }
            apply(1);
            if (loops == -1 || --loops > 0)
            {
                elapsed = 0;
                return true;
            }
            if (onComplete != null) onComplete();
            return false;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            float from = getter().a;
            return Add(null, duration, t =>
            {
                var color = getter();
                color.a = from + (endValue - from) * t;
                setter(color);
            });
        }

        internal static Tweener Add(UnityEngine.Object target, float duration, Action<float> apply)
        {
            var tweener = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(tweener);
            return tweener;
        }

        /// <summary>Advances every tween one frame; a tween whose target is destroyed is dropped.</summary>
        internal static void Tick(float deltaTime)
        {
            foreach (var tweener in tweens.ToArray())
            {
                bool running = false;
                if (tweener.target == null || !tweener.target.destroyed) Engine.Run(() => running = tweener.Tick(deltaTime));
                if (!running) tweens.Remove(tweener);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.localScale;
            return DOTween.Add(target, duration, t => target.localScale = Vector3.Lerp(from, endValue, t));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.localPosition;
            return DOTween.Add(target, duration, t => target.localPosition = Vector3.Lerp(from, endValue, t));
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            var tweener = DOTween.ToAlpha(() => target.color, color => target.color = color, endValue, duration);
            tweener.target = target;
            return tweener;
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            float from = target.volume;
            return DOTween.Add(target, duration, t => target.volume = from + (endValue - from) * t);
        }

        /// <summary>Stops the target's tweens where they are.</summary>
        public static int DOKill(this Component target)
        {
            return DOTween.tweens.RemoveAll(tweener => tweener.target == target);
        }
    }
}
