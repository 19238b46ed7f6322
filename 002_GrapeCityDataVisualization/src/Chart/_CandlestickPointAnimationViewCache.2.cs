/*
 * Holds a snapshot of a candlestick point's geometry for animation: the middle rectangle and the
 * start and end points of the top and bottom lines. The constructor reads these from the point
 * view, the setters and _assign store clones of incoming values, and equalsWith compares all five
 * against another candlestick cache before falling back to the base comparison. Getters return the
 * stored instances, so a caller that changes a returned point changes the cache.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPointAnimationViewCache : _CartesianPointAnimationViewCache<ICandlestickPointView>, ICandlestickPointAnimationViewCache
    {
        private IRectangle _rectangle;
        private IPoint _topLineStart, _topLineEnd;
        private IPoint _bottomLineStart, _bottomLineEnd;

        public _CandlestickPointAnimationViewCache(ICandlestickPointView animationView) : base(animationView)
        {
            // Each view getter is called twice, once for the null test and once for the
            // conversion; a part that is null stays null instead of being built.
            _rectangle = animationView._getMiddleRect() == null ? null : _DrawingUtility._buildRectangleFromReadOnlyRectangle(animationView._getMiddleRect());
            _topLineStart = animationView._getTopStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getTopStart());
            _topLineEnd = animationView._getTopEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getTopEnd());
            _bottomLineStart = animationView._getBottomStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getBottomStart());
            _bottomLineEnd = animationView._getBottomEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getBottomEnd());
        }

        public IPoint _getTopLineStart()
        {
            return _topLineStart;
        }

        public void _setTopLineStart(IPoint value)
        {
            // Stores value.clone() rather than the argument itself, and a null argument clears the
            // field; the other setters follow the same rule.
            _topLineStart = value == null ? null : value.clone();
        }

        public IPoint _getTopLineEnd()
        {
            return _topLineEnd;
        }

        public void _setTopLineEnd(IPoint value)
        {
            _topLineEnd = value == null ? null : value.clone();
        }

        public IPoint _getBottomLineStart()
        {
            return _bottomLineStart;
        }

        public void _setBottomLineStart(IPoint value)
        {
            _bottomLineStart = value == null ? null : value.clone();
        }

        public IPoint _getBottomLineEnd()
        {
            return _bottomLineEnd;
        }

        public void _setBottomLineEnd(IPoint value)
        {
            _bottomLineEnd = value == null ? null : value.clone();
        }

        public IRectangle _getRectangle()
        {
            return _rectangle;
        }

        public void _setRectangle(IRectangle value)
        {
            _rectangle = value == null ? null : value.clone();
        }

        public override void _assign(IAnimationViewCache cache)
        {
            // Copies only from another candlestick cache; any other cache type leaves this one
            // unchanged, and the base _assign is not called. Going through the setters clones each
            // value.
            if (cache is ICandlestickPointAnimationViewCache c)
            {
                _setTopLineEnd(c._getTopLineEnd());
                _setTopLineStart(c._getTopLineStart());
                _setBottomLineEnd(c._getBottomLineEnd());
                _setBottomLineStart(c._getBottomLineStart());
                _setRectangle(c._getRectangle());
            }
        }

        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is ICandlestickPointAnimationViewCache c)
            {
                // Two caches are equal only when all four line points and the rectangle match
                // under their comparers; && stops at the first mismatch.
                var comparer = _PointEqualityComparer._pointEqualityComparer;
                return comparer._equalsWith(_topLineStart, c._getTopLineStart())
                    && comparer._equalsWith(_topLineEnd, c._getTopLineEnd())
                    && comparer._equalsWith(_bottomLineStart, c._getBottomLineStart())
                    && comparer._equalsWith(_bottomLineEnd, c._getBottomLineEnd())
                    && _RectangleEqualityComparer._rectangleEqualityComparer._equalsWith(_rectangle, c._getRectangle());
            }

            // Non-candlestick caches are compared by the base implementation.
            return base.equalsWith(other);
        }
    }
}
