// Small replacement of DOTween (DG.Tweening), which NuGet does not serve: linear tweens of a
// Transform in the engine stand-in's simulated time, advanced once a frame by its player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal Transform target;
        internal Func<Vector3> read;
        internal Action<Vector3> write;
        internal Vector3 start, end;
        internal float duration, delay;
        double elapsed;
        bool begun;
        TweenCallback complete;

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }

        /// <summary>Reads the start value when the delay is over; true once it has landed.</summary>
        internal bool advance(float dt)
        {
            elapsed += dt;
            if (elapsed < delay - 1e-6) return false;
            if (!begun) start = read();
            begun = true;
            float k = duration <= 0 ? 1 : (float)Math.Min(1, (elapsed - delay + 1e-6) / duration);
            write(start + (end - start) * k);
            if (k < 1) return false;
            complete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        public static int Play(object id)
        {
            Engine.say("DOTween.Play " + id);
            return 0;
        }

        internal static Tweener add(Transform target, Func<Vector3> read, Action<Vector3> write, Vector3 end, float duration)
        {
            var tween = new Tweener { target = target, read = read, write = write, end = end, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        internal static void update(float dt)
        {
            foreach (var tween in tweens.ToArray())
            {
                bool done = true;
                if (!tween.target.gameObject.gone) Engine.guard(() => done = tween.advance(dt));
                if (done) tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 to, float duration) =>
            DOTween.add(t, () => t.position, v => t.position = v, to, duration);

        public static Tweener DOLocalMoveX(this Transform t, float to, float duration) =>
            DOTween.add(t, () => new Vector3(t.localPosition.x, 0), v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z), new Vector3(to, 0), duration);

        public static Tweener DOLocalMoveY(this Transform t, float to, float duration) =>
            DOTween.add(t, () => new Vector3(0, t.localPosition.y), v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z), new Vector3(0, to), duration);

        public static Tweener DOScale(this Transform t, Vector3 to, float duration) =>
            DOTween.add(t, () => t.localScale, v => t.localScale = v, to, duration);

        public static Tweener DORotate(this Transform t, Vector3 to, float duration) =>
            DOTween.add(t, () => t.eulerAngles, v => t.eulerAngles = v, to, duration);
    }
}
