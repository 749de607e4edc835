// Stand-in for the DOTween tweening library (DG.Tweening): linear moves of transforms, run frame by
// frame by the engine stand-in.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }
    public enum LoopType { Restart, Yoyo }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D }
    public delegate void TweenCallback();

    /// <summary>A type only: no path is drawn in an editor here.</summary>
    public class DOTweenPath : MonoBehaviour { }

    public class Tweener
    {
        internal static readonly List<Tweener> all = new List<Tweener>();
        Transform target;
        Vector3[] points;
        float duration, elapsed;
        int loops = 1;
        LoopType loopType;
        TweenCallback onUpdate, onComplete;

        internal Tweener(Transform target, Vector3[] points, float duration)
        {
            this.target = target;
            this.points = points;
            this.duration = duration;
            all.Add(this);
        }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }
        public Tweener SetEase(Ease ease) { return this; }
        public Tweener OnUpdate(TweenCallback action) { onUpdate = action; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>With complete, a finite tween jumps to its end and runs OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (!all.Remove(this) || !complete || loops < 0) return;
            elapsed = duration * loops;
            Apply();
            onComplete?.Invoke();
        }

        internal static void StepAll(float dt)
        {
            foreach (var t in all.ToList())
            {
                if (!all.Contains(t)) continue;
                if (t.target == null) { all.Remove(t); continue; }
                t.elapsed += dt;
                bool done = t.loops >= 0 && t.elapsed >= t.duration * t.loops;
                if (done) t.elapsed = t.duration * t.loops;
                t.Apply();
                t.onUpdate?.Invoke();
                if (done && all.Remove(t)) t.onComplete?.Invoke();
            }
        }

        /// <summary>Places the target along straight legs through the points, at even speed.</summary>
        void Apply()
        {
            int cycle = (int)(elapsed / duration);
            float f = elapsed / duration - cycle;
            if (elapsed > 0 && f == 0) { cycle--; f = 1; }
            if (loopType == LoopType.Yoyo && cycle % 2 == 1) f = 1 - f;
            float length = 0, along;
            for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
            along = f * length;
            for (int i = 1; i < points.Length; i++)
            {
                float leg = Vector3.Distance(points[i - 1], points[i]);
                if (along <= leg || i == points.Length - 1)
                {
                    target.position = Vector3.Lerp(points[i - 1], points[i], leg == 0 ? 1 : System.Math.Min(along / leg, 1));
                    return;
                }
                along -= leg;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, new[] { target.position, endValue }, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            var end = target.position;
            end.y = endValue;
            return new Tweener(target, new[] { target.position, end }, duration);
        }

        /// <summary>The path starts where the target is and goes through the waypoints in straight legs
        /// over the whole duration.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode)
        {
            return new Tweener(target, new[] { target.position }.Concat(path).ToArray(), duration);
        }
    }
}
