/*
 * Snapshots the arc geometry of a sunburst point view: its center, outer and inner radius, start
 * angle and sweep. The constructor reads all five values from the view, and the setters replace
 * them one at a time. _assign copies all five from another sunburst cache. equalsWith compares the
 * same five values through shared point and number comparers, and hands any other cache type to
 * the base class.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPointAnimationViewCache : _BasePointAnimationViewCache<ISunburstPointView>, ISunburstPointAnimationViewCache, IPointAnimationViewCache, IAnimationViewCache, IEquatable<IAnimationViewCache>
    {
        private IPoint _center;//中心位置
        private double _radius;//半径
        private double _innerRadius;//内半径
        private double _startAngle;//起始角度
        private double _sweepAngle;//弧度

        /// <summary>
        /// The snapshot is taken once, here. Later changes to the view do not reach this cache
        /// unless a setter or _assign is called.
        /// </summary>
        public _SunburstPointAnimationViewCache(ISunburstPointView animationView) : base(animationView)
        {
            this._center = animationView._getCenter().clone();
            this._radius = animationView._getRadius();
            this._innerRadius = animationView._getInnerRadius();
            this._startAngle = animationView._getStartAngle();
            this._sweepAngle = animationView._getSweepAngle();
        }

        public IPoint _getCenter()
        {
            return this._center;
        }

        /// <summary>
        /// The point is stored through clone(), as in the constructor, so both ways of setting the
        /// center treat it the same way.
        /// </summary>
        public void _setCenter(IPoint value)
        {
            this._center = value.clone();
        }

        public double _getRadius()
        {
            return this._radius;
        }

        public void _setRadius(double value)
        {
            this._radius = value;
        }

        public double _getInnerRadius()
        {
            return this._innerRadius;
        }

        public void _setInnerRadius(double value)
        {
            this._innerRadius = value;
        }

        public double _getStartAngle()
        {
            return this._startAngle;
        }

        public void _setStartAngle(double value)
        {
            this._startAngle = value;
        }

        public double _getSweepAngle()
        {
            return this._sweepAngle;
        }

        public void _setSweepAngle(double value)
        {
            this._sweepAngle = value;
        }

        /// <summary>
        /// The values are copied only when the source is a sunburst cache. Any other cache type
        /// leaves this object unchanged, and the base _assign is not called.
        /// </summary>
        public override void _assign(IAnimationViewCache cache)
        {
            if (cache is ISunburstPointAnimationViewCache)
            {
                var _cache = cache as ISunburstPointAnimationViewCache;
                this._setCenter(_cache._getCenter());
                this._setRadius(_cache._getRadius());
                this._setInnerRadius(_cache._getInnerRadius());
                this._setStartAngle(_cache._getStartAngle());
                this._setSweepAngle(_cache._getSweepAngle());
            }
        }

        /// <summary>
        /// All five values must match, each through the comparer for its type, and &amp;&amp; stops
        /// at the first mismatch. A non-sunburst argument is not treated as unequal here;
        /// base.equalsWith decides.
        /// </summary>
        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is ISunburstPointAnimationViewCache)
            {
                var _other = other as ISunburstPointAnimationViewCache;
                var _numberEqualityComparer = _NumberEqualityComparer._numberEqualityComparer;
                return _PointEqualityComparer._pointEqualityComparer._equalsWith(this._center, _other._getCenter()) &&
                    _numberEqualityComparer._equalsWith(this._radius, _other._getRadius()) &&
                    _numberEqualityComparer._equalsWith(this._innerRadius, _other._getInnerRadius()) &&
                    _numberEqualityComparer._equalsWith(this._startAngle, _other._getStartAngle()) &&
                    _numberEqualityComparer._equalsWith(this._sweepAngle, _other._getSweepAngle());
            }
            else
            {
                return base.equalsWith(other);
            }
        }
    }
}
