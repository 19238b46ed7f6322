/*
 * Keeps the six endpoint pairs (high-low, open and close, each with a start and end) of a
 * high-low-open-close point view so that an animation can store, copy and compare them. The
 * constructor reads each endpoint from the view and rebuilds it through _DrawingUtility, keeping a
 * missing endpoint as null. The setters store value.clone() rather than the argument itself, while
 * the getters hand back the stored instance. _assign and equalsWith only work on these endpoints
 * when the other cache is also an IHlocPointAnimationViewCache.
 */
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPointAnimationViewCache : _CartesianPointAnimationViewCache<IHlocPointView>, IHlocPointAnimationViewCache
    {
        public _HlocPointAnimationViewCache(IHlocPointView animationView) :
            base(animationView)
        {
            // Each view getter is called twice, once for the null test and once to build the
            // point, so a null endpoint stays null instead of reaching
            // _buildPointFromReadOnlyPoint.
            _highLowStart = animationView._getHighLowStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getHighLowStart());
            _highLowEnd = animationView._getHighLowEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getHighLowEnd());
            _openStart = animationView._getOpenStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getOpenStart());
            _openEnd = animationView._getOpenEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getOpenEnd());
            _closeStart = animationView._getCloseStart() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getCloseStart());
            _closeEnd = animationView._getCloseEnd() == null ? null : _DrawingUtility._buildPointFromReadOnlyPoint(animationView._getCloseEnd());
        }

        private IPoint _highLowStart = null;

        public IPoint _getHighLowStart()
        {
            return _highLowStart;
        }

        public void _setHighLowStart(IPoint value)
        {
            // Passing null clears the endpoint; any other value is stored as its clone. The other
            // five setters follow the same rule.
            _highLowStart = value == null ? null : value.clone();
        }

        private IPoint _highLowEnd = null;

        public IPoint _getHighLowEnd()
        {
            return _highLowEnd;
        }

        public void _setHighLowEnd(IPoint value)
        {
            _highLowEnd = value == null ? null : value.clone();
        }

        private IPoint _openStart = null;

        public IPoint _getOpenStart()
        {
            return _openStart;
        }

        public void _setOpenStart(IPoint value)
        {
            _openStart = value == null ? null : value.clone();
        }

        private IPoint _openEnd = null;

        public IPoint _getOpenEnd()
        {
            return _openEnd;
        }

        public void _setOpenEnd(IPoint value)
        {
            _openEnd = value == null ? null : value.clone();
        }

        private IPoint _closeStart = null;

        public IPoint _getCloseStart()
        {
            return _closeStart;
        }

        public void _setCloseStart(IPoint value)
        {
            _closeStart = value == null ? null : value.clone();
        }

        private IPoint _closeEnd = null;

        public IPoint _getCloseEnd()
        {
            return _closeEnd;
        }

        public void _setCloseEnd(IPoint value)
        {
            _closeEnd = value == null ? null : value.clone();
        }

        public override void _assign(IAnimationViewCache cache)
        {
            // A cache of any other kind leaves this one unchanged, and this override does not call
            // base._assign.
            if (cache is IHlocPointAnimationViewCache other)
            {
                // Copying goes through the setters, so each point taken from the other cache is
                // cloned before it is stored.
                _setHighLowStart(other._getHighLowStart());

                _setHighLowEnd(other._getHighLowEnd());

                _setOpenStart(other._getOpenStart());

                _setOpenEnd(other._getOpenEnd());

                _setCloseStart(other._getCloseStart());

                _setCloseEnd(other._getCloseEnd());
            }
        }

        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is IHlocPointAnimationViewCache cache)
            {
                // One shared comparer checks all six endpoints, and the && chain stops at the
                // first pair that differs.
                var comparer = _PointEqualityComparer._pointEqualityComparer;

                if (comparer._equalsWith(_highLowStart, cache._getHighLowStart())
                    && comparer._equalsWith(_highLowEnd, cache._getHighLowEnd())
                    && comparer._equalsWith(_openStart, cache._getOpenStart())
                    && comparer._equalsWith(_openEnd, cache._getOpenEnd())
                    && comparer._equalsWith(_closeStart, cache._getCloseStart())
                    && comparer._equalsWith(_closeEnd, cache._getCloseEnd()))
                {
                    return true;
                }

                // When both caches are of the HLOC kind, these six endpoints alone decide the
                // result; base.equalsWith is not consulted.
                return false;
            }

            // Caches of other kinds are left to the base comparison.
            return base.equalsWith(other);
        }
    }
}
