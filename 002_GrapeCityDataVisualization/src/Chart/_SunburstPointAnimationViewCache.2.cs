/*
 * Caches a sunburst segment's geometry (center, outer radius, inner radius, start angle and sweep
 * angle), read from a point view when the cache is built. _assign overwrites all five values from
 * another sunburst cache. equalsWith compares them one by one through shared comparers. For any
 * other cache kind, _assign does nothing and equalsWith defers to the base class.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    public class _SunburstPointAnimationViewCache : _BasePointAnimationViewCache<ISunburstPointView>, ISunburstPointAnimationViewCache
    {
        /// <summary>
        /// Holds the point returned by clone(), never the reference passed to the constructor or
        /// _setCenter, so the cache and its source do not share one point object.
        /// </summary>
        IPoint _center;
        double _radius;
        double _innerRadius;
        double _startAngle;
        double _sweepAngle;

        public _SunburstPointAnimationViewCache(ISunburstPointView animationView)
            : base(animationView)
        {
            // Each value is read once from the view here; later changes to the view reach the
            // cache only through the setters or _assign.
            this._center = animationView._getCenter().clone();
            this._radius = animationView._getRadius();
            this._innerRadius = animationView._getInnerRadius();
            this._startAngle = animationView._getStartAngle();
            this._sweepAngle = animationView._getSweepAngle();
        }

        #region ISunburstPointAnimationViewCache(SimpleInterface)

        public IPoint _getCenter()
        {
            return this._center;
        }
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

        #endregion

        #region IAnimationViewCache 成员

        /// <summary>
        /// Copies through the setters, so the center is cloned again instead of shared with the
        /// other cache. A cache that is not an ISunburstPointAnimationViewCache leaves this
        /// instance unchanged.
        /// </summary>
        public override void _assign(IAnimationViewCache cache)
        {
            if (cache is ISunburstPointAnimationViewCache)
            {
                var other = cache as ISunburstPointAnimationViewCache;
                this._setInnerRadius(other._getInnerRadius());
                this._setRadius(other._getRadius());
                this._setCenter(other._getCenter());
                this._setStartAngle(other._getStartAngle());
                this._setSweepAngle(other._getSweepAngle());
            }
        }

        /// <summary>
        /// The center is checked first, then radius, inner radius, start angle and sweep angle. The
        /// first mismatch returns false, and true needs all five to match.
        /// </summary>
        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is ISunburstPointAnimationViewCache)
            {
                var another = (other as ISunburstPointAnimationViewCache);

                if (!_PointEqualityComparer._pointEqualityComparer._equalsWith(this._center, another._getCenter()))
                {
                    return false;
                }
                // The comparer works on double?, so each double argument below is lifted to a
                // nullable value when passed.
                IEqualityComparer<double?> doubleEqualityComparer = _NumberEqualityComparer._numberEqualityComparer;
                if (!doubleEqualityComparer._equalsWith(this._radius, another._getRadius()))
                {
                    return false;
                }
                if (!doubleEqualityComparer._equalsWith(this._innerRadius, another._getInnerRadius()))
                {
                    return false;
                }
                if (!doubleEqualityComparer._equalsWith(this._startAngle, another._getStartAngle()))
                {
                    return false;
                }
                if (!doubleEqualityComparer._equalsWith(this._sweepAngle, another._getSweepAngle()))
                {
                    return false;
                }
                return true;
            }
            return base.equalsWith(other);
        }

        #endregion
    }
}
