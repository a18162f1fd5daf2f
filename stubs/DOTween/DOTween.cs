// Stand-in for the DOTween tweening package: a fill tween and a tween component, both run on the engine's
// frames in scaled time.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        /// <summary>Moves fillAmount from its value now to endValue over duration seconds.</summary>
        public static void DOFillAmount(this Image target, float endValue, float duration)
        {
            float start = target.fillAmount, elapsed = 0;
            Action<float> step = null;
            step = delta =>
            {
                elapsed += delta;
                if (target) target.fillAmount = duration > 0 ? Mathf.Lerp(start, endValue, elapsed / duration) : endValue;
                if (!target || elapsed >= duration) Engine.Tick -= step;
            };
            Engine.Tick += step;
        }
    }

    /// <summary>A tween set up on an object; position runs from 0 (start) to 1 (end) over duration.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1;
        public float position;
        int direction;

        void Awake() { Engine.Tick += Advance; }

        void OnDestroy() { Engine.Tick -= Advance; }

        void Advance(float delta)
        {
            if (duration > 0) position = Mathf.Clamp(position + direction * delta / duration, 0, 1);
        }

        public void CreateTween() { position = 0; direction = 0; }
        public void DOPlay() { direction = 1; }
        public void DOPlayBackwards() { direction = -1; }
    }
}
