/*
 * Animation snapshot of a funnel point's six corner points and three widths. The constructor reads
 * them from the view, _assign reads them from another funnel cache, and equalsWith compares them;
 * _assign and equalsWith also run the base class's step. Points are stored through _clone, which
 * lets null through, and the getters return the stored instances.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Snapshot of the corners (top, neck, bottom) and widths of the funnel piece of a funnel point,
    /// used as an animation state that can be assigned from or compared with another cache.
    /// </summary>
    public class _FunnelCartesianPointAnimationViewCache : _CartesianPointAnimationViewCache<IFunnelCartesianPointView>, IFunnelCartesianPointAnimationViewCache
    {
        /// <summary>
        /// Cast with "as", so it is null when the view does not implement IFunnelPointView; nothing
        /// here checks for that.
        /// </summary>
        private readonly IFunnelPointView _view;
        private IPoint _topLeft;
        private IPoint _topRight;
        private IPoint _neckLeft;
        private IPoint _neckRight;
        private IPoint _bottomLeft;
        private IPoint _bottomRight;
        private double _topWidth;
        private double _neckWidth;
        private double _bottomWidth;

        /// <summary>
        /// All nine values are read once here; later changes to the view reach this cache only
        /// through _assign or a new cache.
        /// </summary>
        public _FunnelCartesianPointAnimationViewCache(IFunnelCartesianPointView animationView) : base(animationView)
        {
            _view = animationView as IFunnelPointView;
            _topLeft = _clone(animationView._getTopLeft());
            _topRight = _clone(animationView._getTopRight());
            _neckLeft = _clone(animationView._getNeckLeft());
            _neckRight = _clone(animationView._getNeckRight());
            _bottomLeft = _clone(animationView._getBottomLeft());
            _bottomRight = _clone(animationView._getBottomRight());
            _topWidth = animationView._getTopWidth();
            _neckWidth = animationView._getNeckWidth();
            _bottomWidth = animationView._getBottomWidth();
        }

        public IFunnelPointView _getFunnelCartesianPointView()
        {
            return _view;
        }

        public IPoint _getTopLeft()
        {
            return _topLeft;
        }

        public IPoint _getTopRight()
        {
            return _topRight;
        }

        public IPoint _getNeckLeft()
        {
            return _neckLeft;
        }

        public IPoint _getNeckRight()
        {
            return _neckRight;
        }

        public IPoint _getBottomLeft()
        {
            return _bottomLeft;
        }

        public IPoint _getBottomRight()
        {
            return _bottomRight;
        }

        public double _getTopWidth()
        {
            return _topWidth;
        }

        public double _getNeckWidth()
        {
            return _neckWidth;
        }

        public double _getBottomWidth()
        {
            return _bottomWidth;
        }

        /// <summary>
        /// Only the piece of a funnel cache is copied; any other cache only copies what the base copies.
        /// </summary>
        public override void _assign(IAnimationViewCache cache)
        {
            // Matching on the interface accepts any funnel cache implementation. base._assign runs
            // in both cases, after the funnel fields are set.
            if (cache is IFunnelCartesianPointAnimationViewCache funnelCache)
            {
                _topLeft = _clone(funnelCache._getTopLeft());
                _topRight = _clone(funnelCache._getTopRight());
                _neckLeft = _clone(funnelCache._getNeckLeft());
                _neckRight = _clone(funnelCache._getNeckRight());
                _bottomLeft = _clone(funnelCache._getBottomLeft());
                _bottomRight = _clone(funnelCache._getBottomRight());
                _topWidth = funnelCache._getTopWidth();
                _neckWidth = funnelCache._getNeckWidth();
                _bottomWidth = funnelCache._getBottomWidth();
            }
            base._assign(cache);
        }

        /// <summary>
        /// Points are compared with the point comparer and widths with the number comparer, not by
        /// reference or ==. Against a cache that is not a funnel cache, only the base comparison
        /// decides the result.
        /// </summary>
        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is IFunnelCartesianPointAnimationViewCache funnelCache)
            {
                var pointEqualityComparer = _PointEqualityComparer._pointEqualityComparer;
                var numberEqualityComparer = _NumberEqualityComparer._numberEqualityComparer;
                return pointEqualityComparer._equalsWith(_topLeft, funnelCache._getTopLeft())
                    && pointEqualityComparer._equalsWith(_topRight, funnelCache._getTopRight())
                    && pointEqualityComparer._equalsWith(_neckLeft, funnelCache._getNeckLeft())
                    && pointEqualityComparer._equalsWith(_neckRight, funnelCache._getNeckRight())
                    && pointEqualityComparer._equalsWith(_bottomLeft, funnelCache._getBottomLeft())
                    && pointEqualityComparer._equalsWith(_bottomRight, funnelCache._getBottomRight())
                    && numberEqualityComparer._equalsWith(_topWidth, funnelCache._getTopWidth())
                    && numberEqualityComparer._equalsWith(_neckWidth, funnelCache._getNeckWidth())
                    && numberEqualityComparer._equalsWith(_bottomWidth, funnelCache._getBottomWidth())
                    && base.equalsWith(other);
            }
            return base.equalsWith(other);
        }

        /// <summary>
        /// A missing corner stays null instead of failing on clone.
        /// </summary>
        private static IPoint _clone(IPoint point)
        {
            return point == null ? null : point.clone();
        }
    }
}
