// Stand-in for DOTween (DG.Tweening): tweens, sequences and the shortcut tweens the game's scripts
// call, advanced by the engine stand-in's clock (scaled time, or unscaled with SetUpdate(true)).
// A tween starts on the next frame from the target's value then; loops may restart, go yoyo or add
// up (incremental), -1 is endless. A tween whose target object is destroyed is killed.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// This stub has only these seven eases, while DOTween defines many more; each one here is
    /// computed by its own formula in Eval.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, InOutSine, OutQuad, OutCirc, OutBack }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, LocalAxisAdd }

    public abstract class Tween
    {
        internal float duration, delay, delayElapsed, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool independentUpdate, autoKill = true, playing = true, started, complete, killed;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;
        internal abstract void Startup();
        internal abstract void Goto(float time);

        internal void Update(float dt)
        {
            if (killed || !playing) return;
            if ((object)target != null && target == null)
            {
                killed = true;
                return;
            }
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
                delayElapsed = delay;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            position += dt;
            if (position < FullDuration)
            {
                Goto(position);
                return;
            }
            position = FullDuration;
            Goto(position);
            complete = true;
            playing = false;
            onComplete?.Invoke();
            if (autoKill) killed = true;
        }

        /// <summary>Moves a tween nested in a sequence to a time counted from its place there.</summary>
        internal void Seek(float local)
        {
            if (local < delay) return;
            if (!started)
            {
                started = true;
                Startup();
            }
            Goto(Math.Min(local - delay, FullDuration));
            if (local - delay >= FullDuration && !complete)
            {
                complete = true;
                onComplete?.Invoke();
            }
        }

        internal virtual void Rewind()
        {
            if (started) Goto(0);
            position = 0;
            complete = false;
        }
    }

    public class Tweener : Tween
    {
        readonly Action startup;
        readonly Action<float> apply;

        internal Tweener(float duration, UnityEngine.Object target, Action startup, Action<float> apply)
        {
            this.duration = duration;
            this.target = target;
            this.startup = startup;
            this.apply = apply;
            DOTween.Add(this);
        }

        internal override void Startup() => startup?.Invoke();

        /// <summary>Applies the eased progress: 0 at the start value, 1 at the end value; incremental
        /// loops add one for each loop done.</summary>
        internal override void Goto(float time)
        {
            int loop;
            float t;
            if (duration <= 0)
            {
                loop = Math.Max(loops, 1) - 1;
                t = 1;
            }
            else
            {
                loop = (int)(time / duration);
                t = time / duration - loop;
                if (loops >= 0 && loop >= loops)
                {
                    loop = loops - 1;
                    t = 1;
                }
            }
            float p = Eval(ease, t);
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = Eval(ease, 1 - t);
            if (loopType == LoopType.Incremental) p += loop;
            apply(p);
        }

        static float Eval(Ease ease, float t)
        {
            const float c1 = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1) / 2;
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.OutBack: return 1 + (c1 + 1) * (t - 1) * (t - 1) * (t - 1) + c1 * (t - 1) * (t - 1);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Sequence : Tween
    {
        readonly List<(Tween tween, float at)> items = new List<(Tween, float)>();
        float lastStart;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        public Sequence Append(Tween t) => Insert(duration, t);
        public Sequence Join(Tween t) => Insert(lastStart, t);
        public Sequence PrependInterval(float interval)
        {
            for (int i = 0; i < items.Count; i++) items[i] = (items[i].tween, items[i].at + interval);
            lastStart += interval;
            duration += interval;
            return this;
        }

        /// <summary>Places a tween at a time; added to a finished sequence, the sequence plays on.</summary>
        Sequence Insert(float at, Tween t)
        {
            // DOTween refuses to add a tween to a sequence that has already started and only logs
            // a warning, but this stub accepts one at any time.
            DOTween.Remove(t);
            items.Add((t, at));
            lastStart = at;
            duration = Math.Max(duration, at + t.delay + t.FullDuration);
            if (complete && !killed)
            {
                complete = false;
                playing = true;
            }
            return this;
        }

        internal override void Startup() { }

        internal override void Goto(float time)
        {
            foreach ((Tween tween, float at) in items.ToArray()) tween.Seek(time - at);
        }

        internal override void Rewind()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].tween.Rewind();
            position = 0;
            complete = false;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Host.TweenUpdate += Update;
            Host.Resetting += tweens.Clear;
        }

        internal static void Add(Tween t) => tweens.Add(t);
        internal static void Remove(Tween t) => tweens.Remove(t);
        internal static void Kill(UnityEngine.Object target) => tweens.ForEach(t => t.killed |= (object)t.target == target);

        static void Update(float scaled, float unscaled)
        {
            foreach (Tween t in tweens.ToArray()) t.Update(t.independentUpdate ? unscaled : scaled);
            tweens.RemoveAll(t => t.killed);
        }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            new Tweener(duration, null, null, p => setter(startValue + (endValue - startValue) * p));
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
        public static void Kill(this Tween t) => t.killed = true;

        /// <summary>Back to the start values and playing again; a killed tween stays dead.</summary>
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (t.killed) return;
            if (changeDelayTo >= 0) t.delay = changeDelayTo;
            t.Rewind();
            t.delayElapsed = includeDelay ? 0 : t.delay;
            t.playing = true;
        }
    }

    public static class ShortcutExtensions
    {
        public static void DOKill(this Transform target) => DOTween.Kill(target);

        /// <summary>
        /// The snapping argument is ignored here, whereas DOTween rounds the moved values to whole
        /// numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default;
            return new Tweener(duration, target, () => start = target.position, p => target.position = start + (endValue - start) * p);
        }

        /// <summary>
        /// The snapping argument is ignored here as well.
        /// </summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0;
            return new Tweener(duration, target, () => start = target.localPosition.y, p =>
            {
                Vector3 l = target.localPosition;
                target.localPosition = new Vector3(l.x, start + (endValue - start) * p, l.z);
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = default;
            return new Tweener(duration, target, () => start = target.localScale, p => target.localScale = start + (endValue - start) * p);
        }
        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion startRotation = default;
            Vector3 start = default;
            return new Tweener(duration, target, () =>
            {
                startRotation = target.localRotation;
                start = target.localEulerAngles;
            }, p => target.localRotation = mode == RotateMode.LocalAxisAdd
                ? startRotation * Quaternion.Euler(endValue * p)
                : Quaternion.Euler(start + (endValue - start) * p));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd) return target.DOLocalRotate(endValue, duration, mode);
            Vector3 start = default;
            // Fast mode here interpolates each Euler angle on its own, so going from 350 to 10
            // degrees sweeps back through 180. DOTween's Fast mode takes the shortest way, and
            // DOLocalRotate in Fast mode behaves the same way here.
            return new Tweener(duration, target, () => start = target.eulerAngles, p => target.rotation = Quaternion.Euler(start + (endValue - start) * p));
        }

        /// <summary>Shakes the scale around its start, fading out, and ends where it began.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            Vector3 start = default;
            // randomness is ignored, and all three axes move together along a sine of vibrato
            // cycles, whereas DOTween shakes in random directions shaped by randomness.
            return new Tweener(duration, target, () => start = target.localScale, p =>
                target.localScale = start + Vector3.one * (strength * (float)Math.Sin(p * vibrato * 2 * Math.PI) * (fadeOut ? 1 - p : 1)));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            Fade(target, () => target.color, c => target.color = c, endValue, duration);
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            Fade(target, () => target.color, c => target.color = c, endValue, duration);
        /// <summary>
        /// Material fades get no target in this stub, so they are never killed through it; DOTween
        /// sets the material as the tween's target.
        /// </summary>
        public static Tweener DOFade(this Material target, float endValue, float duration) =>
            Fade(null, () => target.color, c => target.color = c, endValue, duration);

        static Tweener Fade(UnityEngine.Object target, Func<Color> get, Action<Color> set, float endValue, float duration)
        {
            float start = 0;
            return new Tweener(duration, target, () => start = get().a, p =>
            {
                Color c = get();
                c.a = start + (endValue - start) * p;
                set(c);
            });
        }
    }
}
