/*
 * Holds a copy of a radial bar point's segment geometry (center, outer and inner radius, start
 * angle and sweep angle), read from the point view when the cache is built so it can serve as an
 * animation state. _assign takes these five values from another radial cache and then lets the
 * base copy its own part. equalsWith compares the five values with the shared point and number
 * comparers before it defers to the base. The center always passes through clone() when it is
 * stored.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Snapshot of the donut segment of a radial bar (pie or donut) point, used as an animation state
    /// that can be assigned from or compared with another cache.
    /// </summary>
    public class _BarRadialCartesianPointAnimationViewCache : _CartesianPointAnimationViewCache<IBarRadialCartesianPointView>, IBarRadialCartesianPointAnimationViewCache
    {
        /// <summary>
        /// Null when the view had no center at construction, or when null was later assigned.
        /// </summary>
        private IPoint _center;
        private double _radius;
        private double _innerRadius;
        private double _startAngle;
        private double _sweepAngle;

        public _BarRadialCartesianPointAnimationViewCache(IBarRadialCartesianPointView animationView) : base(animationView)
        {
            var center = animationView._getCenter();
            // clone() is called only on a non-null center, so a missing center stays null instead
            // of throwing.
            _center = center == null ? null : center.clone();
            _radius = animationView._getRadius();
            _innerRadius = animationView._getInnerRadius();
            _startAngle = animationView._getStartAngle();
            _sweepAngle = animationView._getSweepAngle();
        }

        public IPoint _getCenter()
        {
            return _center;
        }

        public void _setCenter(IPoint value)
        {
            _center = value == null ? null : value.clone();
        }

        public double _getRadius()
        {
            return _radius;
        }

        public void _setRadius(double value)
        {
            _radius = value;
        }

        public double _getInnerRadius()
        {
            return _innerRadius;
        }

        public void _setInnerRadius(double value)
        {
            _innerRadius = value;
        }

        public double _getStartAngle()
        {
            return _startAngle;
        }

        public void _setStartAngle(double value)
        {
            _startAngle = value;
        }

        public double _getSweepAngle()
        {
            return _sweepAngle;
        }

        public void _setSweepAngle(double value)
        {
            _sweepAngle = value;
        }

        /// <summary>
        /// Only the segment of a radial bar cache is copied; any other cache only copies what the base copies.
        /// </summary>
        public override void _assign(IAnimationViewCache cache)
        {
            // The five geometry values are taken only from another radial cache.
            if (cache is IBarRadialCartesianPointAnimationViewCache radialCache)
            {
                _setCenter(radialCache._getCenter());
                _setRadius(radialCache._getRadius());
                _setInnerRadius(radialCache._getInnerRadius());
                _setStartAngle(radialCache._getStartAngle());
                _setSweepAngle(radialCache._getSweepAngle());
            }
            // The base copy runs for every cache type, after the radial values have been set.
            base._assign(cache);
        }

        /// <summary>
        /// Against another radial cache, all five values and the base part must match. Any other
        /// cache is compared on the base part alone, so it can equal this one even though the
        /// geometry is never checked.
        /// </summary>
        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is IBarRadialCartesianPointAnimationViewCache radialCache)
            {
                // The four numeric fields share one number comparer; the center uses the point
                // comparer, which receives null centers as they are.
                var numberEqualityComparer = _NumberEqualityComparer._numberEqualityComparer;
                return _PointEqualityComparer._pointEqualityComparer._equalsWith(_center, radialCache._getCenter())
                    && numberEqualityComparer._equalsWith(_radius, radialCache._getRadius())
                    && numberEqualityComparer._equalsWith(_innerRadius, radialCache._getInnerRadius())
                    && numberEqualityComparer._equalsWith(_startAngle, radialCache._getStartAngle())
                    && numberEqualityComparer._equalsWith(_sweepAngle, radialCache._getSweepAngle())
                    && base.equalsWith(other);
            }
            return base.equalsWith(other);
        }
    }
}
