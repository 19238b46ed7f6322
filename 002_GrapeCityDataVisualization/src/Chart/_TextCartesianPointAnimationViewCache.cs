/*
 * Extends the generic Cartesian point animation cache with the nullable number shown by a text
 * point view. _assign copies the number from another text cache, and equalsWith compares it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianPointAnimationViewCache
        : _CartesianPointAnimationViewCache<ITextCartesianPointView>
        , ITextCartesianPointAnimationViewCache
    {
        private double? _number;

        public _TextCartesianPointAnimationViewCache(ITextCartesianPointView animationView)
            : base(animationView)
        {
            this._number = animationView._getNumber();
        }

        public double? _getNumber()
        {
            return this._number;
        }

        public override void _assign(IAnimationViewCache cache)
        {
            if (cache is ITextCartesianPointAnimationViewCache otherViewCache)
            {
                // A null number is copied as well, so it clears this cache's value.
                this._number = otherViewCache._getNumber();

                base._assign(cache);
            }
        }

        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is ITextCartesianPointAnimationViewCache otherViewCache)
            {
                if (base.equalsWith(otherViewCache))
                {
                    // Equal only when the base state matches and the numbers match under the
                    // shared number comparer; any other cache type gives false.
                    return _NumberEqualityComparer._numberEqualityComparer._equalsWith(this._number, otherViewCache._getNumber());
                }
            }

            return false;
        }
    }
}
