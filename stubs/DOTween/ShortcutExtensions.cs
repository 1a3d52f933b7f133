// Stands in for DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions): the DO* tweens the scripts start on components.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static readonly System.Random random = new System.Random();

        private static float L(float a, float b, float t) { return a * (1 - t) + b * t; }

        public static Tween DOFade(this AudioSource target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { float a = target.volume; return t => target.volume = L(a, endValue, t); });
        }

        public static Tween DOColor(this Image target, Color endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                Color a = target.color;
                return t => target.color = new Color(L(a.r, endValue.r, t), L(a.g, endValue.g, t), L(a.b, endValue.b, t), L(a.a, endValue.a, t));
            });
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                Vector3 a = target.localScale;
                return t => target.localScale = new Vector3(L(a.x, endValue.x, t), L(a.y, endValue.y, t), L(a.z, endValue.z, t));
            });
        }

        // Moves the local position by a random offset within strength that fades out, and back to the start at the end.
        public static Tween DOShakePosition(this Transform target, float duration, Vector3 strength)
        {
            // A new random offset is drawn every frame, and the vibrato, randomness, snapping and
            // fadeOut arguments of DOTween's DOShakePosition are absent.
            return DOTween.Add(target, duration, () =>
            {
                Vector3 a = target.localPosition;
                return t =>
                {
                    float k = 1 - t;
                    target.localPosition = new Vector3(a.x + strength.x * k * (float)(random.NextDouble() * 2 - 1),
                        a.y + strength.y * k * (float)(random.NextDouble() * 2 - 1), a.z + strength.z * k * (float)(random.NextDouble() * 2 - 1));
                };
            });
        }
    }
}
