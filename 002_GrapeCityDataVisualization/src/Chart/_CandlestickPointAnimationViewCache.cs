/*
 * Holds a snapshot of a candlestick point's shapes: the middle rectangle and the start and end
 * points of the top and bottom lines. The constructor reads each shape from the view and keeps
 * null wherever the view returns none. Every setter stores a clone of its argument, and _assign
 * copies another cache field by field through those setters. equalsWith compares all five shapes
 * using the shared point and rectangle comparers, and leaves other kinds of cache to the base
 * class.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _CandlestickPointAnimationViewCache : _CartesianPointAnimationViewCache<ICandlestickPointView>, ICandlestickPointAnimationViewCache
    {
        /// <summary>
        /// Each of these five fields may be null. Null values are stored as they are and passed
        /// unchanged to the comparers in equalsWith.
        /// </summary>
        IRectangle _middleRect;
        IPoint _topLineStart;
        IPoint _topLineEnd;
        IPoint _bottomLineStart;
        IPoint _bottomLineEnd;

        public _CandlestickPointAnimationViewCache(ICandlestickPointView animationView) : base(animationView) {
            // Each getter on the view is called twice, once for the null check and once to build
            // the stored value, so a null shape stays null here.
            _middleRect = animationView._getMiddleRect() == null ? null : _DrawingUtility._buildRectangleFromReadOnlyRectangle(animationView._getMiddleRect());
            _topLineStart = animationView._getTopStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getTopStart());
            _topLineEnd = animationView._getTopEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getTopEnd());
            _bottomLineStart = animationView._getBottomStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getBottomStart());
            _bottomLineEnd = animationView._getBottomEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getBottomEnd());
        }

        public IPoint _getTopLineStart() {
            return this._topLineStart;
        }

        public void _setTopLineStart(IPoint value) {
            this._topLineStart = value == null ? null : value.clone();
        }

        public IPoint _getTopLineEnd() {
            return this._topLineEnd;
        }

        public void _setTopLineEnd(IPoint value) {
            this._topLineEnd = value == null ? null : value.clone();
        }

        public IPoint _getBottomLineStart() {
            return this._bottomLineStart;
        }

        public void _setBottomLineStart(IPoint value) {
            this._bottomLineStart = value == null ? null : value.clone();
        }

        public IPoint _getBottomLineEnd() {
            return this._bottomLineEnd;
        }

        public void _setBottomLineEnd(IPoint value) {
            this._bottomLineEnd = value == null ? null : value.clone();
        }

        public IRectangle _getRectangle() {
            return this._middleRect;
        }

        public void _setRectangle(IRectangle value) {
            this._middleRect = value == null ? null : value.clone();
        }

        /// <summary>
        /// Only a candlestick cache is copied from, and the base _assign is not called. Any other
        /// kind of cache leaves this one unchanged.
        /// </summary>
        public override void _assign(IAnimationViewCache cache) {
            if (cache is ICandlestickPointAnimationViewCache) {
                var viewCache = cache as ICandlestickPointAnimationViewCache;

                // Going through the setters means each copied shape is cloned rather than shared
                // with the source cache.
                this._setTopLineStart(viewCache._getTopLineStart());
                this._setTopLineEnd(viewCache._getTopLineEnd());
                this._setBottomLineStart(viewCache._getBottomLineStart());
                this._setBottomLineEnd(viewCache._getBottomLineEnd());
                this._setRectangle(viewCache._getRectangle());
            }
        }

        public override bool equalsWith(IAnimationViewCache other) {
            if (other is ICandlestickPointAnimationViewCache) {
                var cache = other as ICandlestickPointAnimationViewCache;
                var _pointEqualityComparer = _PointEqualityComparer._pointEqualityComparer;

                // The result is true only when all five shapes match, and the check stops at the
                // first mismatch. For example, equal rectangles with different top line start
                // points give false without comparing the remaining shapes.
                return
                    _pointEqualityComparer._equalsWith(this._topLineStart, cache._getTopLineStart()) &&
                    _pointEqualityComparer._equalsWith(this._topLineEnd, cache._getTopLineEnd()) &&
                    _pointEqualityComparer._equalsWith(this._bottomLineStart, cache._getBottomLineStart()) &&
                    _pointEqualityComparer._equalsWith(this._bottomLineEnd, cache._getBottomLineEnd()) &&
                    _RectangleEqualityComparer._rectangleEqualityComparer._equalsWith(this._middleRect, cache._getRectangle());
            }
            // Caches that are not candlestick caches are compared by the base class alone.
            return base.equalsWith(other);
        }
    }
}
