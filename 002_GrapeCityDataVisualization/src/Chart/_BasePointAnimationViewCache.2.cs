/*
 * Extends the view cache with x and y coordinate lists taken from a point view. The constructor,
 * both setters and _assign store the slice() of the incoming list, not the list itself. The
 * getters return the stored lists directly. equalsWith compares both lists with the number-array
 * comparer.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Geometry;
using GrapeCity.DataVisualization.Chart.Themes;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BasePointAnimationViewCache<TView> : _AnimationViewCache<TView>, IPointAnimationViewCache where TView : IPointView
    {
        private List<double> _xs;
        private List<double> _ys;

        public _BasePointAnimationViewCache(TView animationView) : base(animationView)
        {
            // A null list from the view becomes an empty list, so right after construction neither
            // getter returns null.
            this._xs = animationView._getXs() != null ? animationView._getXs().slice() : new List<double>();
            this._ys = animationView._getYs() != null ? animationView._getYs().slice() : new List<double>();
        }

        public List<double> _getXs()
        {
            return this._xs;
        }

        public void _setXs(List<double> value)
        {
            this._xs = value.slice();
        }

        public List<double> _getYs()
        {
            return this._ys;
        }

        public void _setYs(List<double> value)
        {
            this._ys = value.slice();
        }

        public override void _assign(IAnimationViewCache cache)
        {
            // A cache that is not a point cache is ignored and both lists stay as they were.
            if (cache is IPointAnimationViewCache pointCache)
            {
                this._xs = pointCache._getXs().slice();
                this._ys = pointCache._getYs().slice();
            }
        }

        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is IPointAnimationViewCache pointOther)
            {
                // Equal only when both the x and the y lists match; any cache that is not a point
                // cache is never equal.
                if (_NumberEqualityComparer._numberArrayEqualityComparer._equalsWith(this._xs, pointOther._getXs()) && _NumberEqualityComparer._numberArrayEqualityComparer._equalsWith(this._ys, pointOther._getYs()))
                {
                    return true;
                }

                return false;
            }

            return false;
        }
    }
}
