// Stand-in for DOTween (DG.Tweening): DOLocalMoveX moves localPosition.x linearly to endValue over
// duration seconds of Host frames; a new tween on a transform replaces its old one.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            Host.Tweens[target] = (target.localPosition.x, endValue, duration, 0f);
        }
    }
}
