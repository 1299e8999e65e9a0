// Stand-in for DOTween (DG.Tweening): DOMove moves a transform a step each frame that Engine runs and
// lands it on the target when the time is up, then calls OnComplete.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        Transform target;
        Vector3 from, to;
        float duration, elapsed;
        TweenCallback onComplete;

        internal Tween(Transform target, Vector3 to, float duration)
        {
            this.target = target;
            from = target.position;
            this.to = to;
            this.duration = duration;
            running.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                tween.Step(deltaTime);
            }
        }

        void Step(float deltaTime)
        {
            if (target == null)
            {
                running.Remove(this);
                return;
            }
            elapsed += deltaTime;
            float k = elapsed >= duration ? 1f : elapsed / duration;
            // Moves linearly by elapsed over duration; real DOTween applies its default ease,
            // OutQuad, unless SetEase changes it.
            target.position = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
            if (k >= 1f)
            {
                running.Remove(this);
                onComplete?.Invoke();
            }
        }
    }

    public static class TweenExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tween(target, endValue, duration);
        }
    }
}
