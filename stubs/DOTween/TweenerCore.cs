// Stand-in for DOTween's DG.Tweening.Core (TweenerCore, DOGetter, DOSetter) and DG.Tweening.Plugins.Options:
// a tweener of one value, read through a getter when it starts and written through a setter each step.
using System;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }

    public struct VectorOptions { }

    public struct ColorOptions { }

    public struct QuaternionOptions { }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        public T2 startValue;
        public T2 endValue;

        private readonly float duration;
        private readonly Func<T2> readStart;
        private readonly Func<T2, T2, T2> add;
        private readonly Func<T2, T2, float, T1> value;

        // readStart gives the start value, add makes a relative end, value gives what is set at an eased position.
        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T2> readStart, Func<T2, T2, T2> add, Func<T2, T2, float, T1> value)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.readStart = readStart;
            this.add = add;
            this.value = value;
        }

        internal override float Duration { get { return duration; } }

        internal override void Startup()
        {
            startValue = readStart();
            if (isRelative && add != null) endValue = add(startValue, endValue);
        }

        internal override void Apply(float easedPosition)
        {
            setter(value(startValue, endValue, easedPosition));
        }
    }
}
