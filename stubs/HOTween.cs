// Stand-in for the HOTween plug-in: moves a Vector3 property frame by frame through an engine object, as the real one does.
using UnityEngine;

namespace Holoville.HOTween
{
    public static class HOTween
    {
        /// <summary>Moves the property from where it is to value (or to start + value when relative) over duration seconds.</summary>
        public static Tweener To(object target, float duration, string property, object value, bool relative)
        {
            var tweener = new GameObject("HOTween").AddComponent<Tweener>();
            tweener._target = target;
            tweener._property = target.GetType().GetProperty(property);
            tweener._from = (Vector3)tweener._property.GetValue(target);
            tweener._to = relative ? tweener._from + (Vector3)value : (Vector3)value;
            tweener._duration = duration;
            return tweener;
        }
    }

    public class Tweener : MonoBehaviour
    {
        internal object _target;
        internal System.Reflection.PropertyInfo _property;
        internal Vector3 _from, _to;
        internal float _duration, _elapsed;

        private void Update()
        {
            _elapsed += Time.deltaTime;
            float t = System.Math.Min(1f, _elapsed / _duration);
            _property.SetValue(_target, _from + (_to - _from) * t);
            if (t >= 1f) Destroy(gameObject);
        }
    }
}
