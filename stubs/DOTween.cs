// Stand-in for DOTween (namespace DG.Tweening), which no registry here serves: only the
// DOLocalMove shortcut that the lessons call, run on the engine stand-in's frames.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Moves localPosition from where it is to endValue over duration seconds of frames.
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Tweener tween = new GameObject("[DOTween]").AddComponent<Tweener>();
            tween._target = target;
            tween._from = target.localPosition;
            tween._to = endValue;
            tween._duration = duration;
            return tween;
        }
    }

    public class Tweener : MonoBehaviour
    {
        internal Transform _target;
        internal Vector3 _from;
        internal Vector3 _to;
        internal float _duration;
        float _elapsed;

        void Update()
        {
            _elapsed += Time.deltaTime;
            _target.localPosition = Vector3.Lerp(_from, _to, _elapsed / _duration);
            if (_elapsed >= _duration)
            {
                Destroy(gameObject);
            }
        }
    }
}
