// Stand-in for DOTween's shortcut extension methods on Transform, the UI graphics (Image, Text) and
// Slider: each makes a Tweener with that component as its target (the start value is read when the
// tween first runs).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return p => target.localScale = Vector3.LerpUnclamped(from, endValue, p);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return p => target.localPosition = Vector3.LerpUnclamped(from, endValue, p);
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            // DOTween's DOLocalMoveX, DOLocalMoveY and Slider.DOValue also take an optional
            // snapping flag, which these stub shortcuts lack (DOMove here keeps it).
            return DOTween.To(target, () => target.localPosition.x,
                x => { Vector3 v = target.localPosition; v.x = x; target.localPosition = v; }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localPosition.y,
                y => { Vector3 v = target.localPosition; v.y = y; target.localPosition = v; }, endValue, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.position;
                return p =>
                {
                    Vector3 v = Vector3.LerpUnclamped(from, endValue, p);
                    if (snapping) v = new Vector3(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.y), Mathf.RoundToInt(v.z));
                    target.position = v;
                };
            });
        }

        // Pauses the running tweens whose target is this transform; returns how many.
        public static int DOPause(this Transform target)
        {
            return DOTween.Pause(target);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.color.a,
                a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.fillAmount, x => target.fillAmount = x, endValue, duration);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Color from = target.color;
                return p => target.color = Color.LerpUnclamped(from, endValue, p);
            });
        }

        // Writes the new text over the old one from the left, a character at a time.
        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            // Unlike DOTween's DOText, this stub has no rich-text or scramble options, and it cuts
            // endValue by character count, so a rich-text tag in endValue can show half-written
            // partway through.
            endValue = endValue ?? "";
            return new Tweener(target, duration, () =>
            {
                string from = target.text;
                return p =>
                {
                    int n = (int)System.Math.Round(endValue.Length * Mathf.Clamp01(p));
                    target.text = p >= 1f ? endValue : endValue.Substring(0, n) + (from.Length > n ? from.Substring(n) : "");
                };
            });
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.value, x => target.value = x, endValue, duration);
        }
    }
}
