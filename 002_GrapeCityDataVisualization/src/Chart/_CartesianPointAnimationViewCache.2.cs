/*
 * Captures a Cartesian point view's value and x-axis data value once, at construction, so later
 * changes to the view do not alter this snapshot until _assign copies another cache's pair in.
 * Equality adds a check of these two fields on top of the base cache's comparison.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPointAnimationViewCache<TView> : _BasePointAnimationViewCache<TView>, ICartesianPointAnimationViewCache, IPointAnimationViewCache, IAnimationViewCache, IEquatable<IAnimationViewCache> where TView : class, ICartesianPointView
    {
        private double? _value;
        private DataValueType _dimension;

        public _CartesianPointAnimationViewCache(TView animationView)
            : base(animationView)
        {
            this._value = animationView._value();
            this._dimension = animationView._getXValue();
        }

        public double? _getValue()
        {
            return this._value;
        }

        public DataValueType _getDimension()
        {
            return this._dimension;
        }

        public override void _assign(IAnimationViewCache cache)
        {
            // A cache that is not Cartesian leaves value and dimension untouched, but the base
            // state is still copied either way.
            if (cache is ICartesianPointAnimationViewCache pointViewCache)
            {
                this._value = pointViewCache._getValue();
                this._dimension = pointViewCache._getDimension();
            }
            base._assign(cache);
        }

        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is ICartesianPointAnimationViewCache pointViewCache && base.equalsWith(other))
            {
                // Both fields go through the shared comparers rather than ==. A non-Cartesian
                // other, or a mismatch in the base comparison, yields false before these fields
                // are compared.
                return (_NumberEqualityComparer._numberEqualityComparer._equalsWith(this._value, pointViewCache._getValue()) && _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(this._dimension, pointViewCache._getDimension()));
            }
            return false;
        }

    }
}
