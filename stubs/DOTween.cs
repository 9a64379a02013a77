/*
 * A plain stand-in for the DOTween tween library, so that the game's scripts run on .NET without
 * it. Tweens advance with the engine's frames by game time, all on a linear curve, and end exactly
 * on their target; a punch ends where it began, and a yoyo loop goes back and forth. Only the
 * members that src/ and host/ call are here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InBounce,
        OutBounce,
        OutCirc,
    }

    public enum LoopType
    {
        Yoyo,
    }

    public class Tween
    {
        readonly Component _target;
        readonly float _duration;
        readonly Action<float> _apply;
        int _loops = 1;
        float _elapsed;

        internal Tween(Component target, float duration, Action<float> apply)
        {
            _target = target;
            _duration = duration;
            _apply = apply;
        }

        public Tween SetEase(Ease ease)
        {
            return this;
        }

        public Tween SetLoops(int loops, LoopType loopType)
        {
            // The loop type is ignored here. A loop count of -1 ends the tween on its first frame
            // at the end value, where DOTween loops forever.
            _loops = loops;
            return this;
        }

        /// <summary>
        /// Returns false once the tween has ended, or its target has been destroyed.
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            if (_target is not null && _target == null)
                return false;
            _elapsed += deltaTime;
            var cycles = _duration > 0 ? _elapsed / _duration : _loops;
            if (cycles >= _loops - 1e-4f)
            {
                _apply(_loops % 2 == 0 ? 0 : 1);
                return false;
            }
            var cycle = (int)cycles;
            _apply(cycle % 2 == 0 ? cycles - cycle : 1 - (cycles - cycle));
            return true;
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// Kept but never read here, whereas DOTween gives new tweens this ease.
        /// </summary>
        public static Ease defaultEaseType;
        static readonly List<Tween> _tweens = new List<Tween>();
        static Runner _runner;

        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Float(null, getter(), endValue, duration, setter);
        }

        internal static Tween Float(Component target, float from, float to, float duration, Action<float> setter)
        {
            if (_runner == null)
            {
                _tweens.Clear();
                var runner = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(runner);
                _runner = runner.AddComponent<Runner>();
            }
            var tween = new Tween(target, duration, p => setter(from + (to - from) * p));
            _tweens.Add(tween);
            return tween;
        }

        class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (var tween in _tweens.ToArray())
                    if (!tween.Advance(Time.deltaTime))
                        _tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var start = target.localScale;
            return DOTween.Float(target, 0, 1, duration, p => target.localScale = start + (endValue - start) * p);
        }

        public static Tween DOScaleX(this Transform target, float endValue, float duration)
        {
            return DOTween.Float(target, target.localScale.x, endValue, duration, x => target.localScale.x = x);
        }

        public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            var start = target.localScale;
            // Vibrato and elasticity are ignored here: the scale moves in a straight line to start
            // plus punch at mid-time and back, where DOTween oscillates it vibrato times.
            return DOTween.Float(target, 0, 1, duration, p => target.localScale = start + punch * (1 - Math.Abs(2 * p - 1)));
        }

        public static Tween DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.Float(target, target.color.a, endValue, duration, a => target.color.a = a);
        }

        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            var start = target.color;
            return DOTween.Float(target, 0, 1, duration, p => target.color = Lerp(start, endValue, p));
        }

        public static Tween DOColor(this Image target, Color endValue, float duration)
        {
            var start = target.color;
            return DOTween.Float(target, 0, 1, duration, p => target.color = Lerp(start, endValue, p));
        }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Float(target, target.alpha, endValue, duration, a => target.alpha = a);
        }

        public static Tween DOFade(this AudioSource target, float endValue, float duration)
        {
            return DOTween.Float(target, target.volume, endValue, duration, v => target.volume = v);
        }

        static Color Lerp(Color a, Color b, float p)
        {
            return new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
        }
    }
}
