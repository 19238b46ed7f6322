/*
 * Snapshots a text point view's nullable number beside the base cartesian cache state, so caches
 * can be copied and compared on both.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianPointAnimationViewCache : _CartesianPointAnimationViewCache<ITextCartesianPointView>, ITextCartesianPointAnimationViewCache
    {
        double? _number;

        public _TextCartesianPointAnimationViewCache(ITextCartesianPointView animationView)
            : base(animationView)
        {
            // The number is read once here; later view changes appear only after _assign copies
            // another cache.
            _number = animationView._getNumber();
        }

        public double? _getNumber()
        {
            return _number;
        }

        public override void _assign(IAnimationViewCache cache)
        {
            // Other cache kinds are ignored, leaving both the number and the base state unchanged.
            if (cache is ITextCartesianPointAnimationViewCache textAnimationViewCache)
            {
                _number = textAnimationViewCache._getNumber();
                base._assign(cache);
            }
        }

        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is ITextCartesianPointAnimationViewCache textAnimationViewCache)
            {
                return base.equalsWith(textAnimationViewCache) &&
                    _NumberEqualityComparer._numberEqualityComparer._equalsWith(_number, textAnimationViewCache._getNumber());
            }
            // A non-text cache never counts as equal.
            return false;
        }
    }
}
