namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Snapshot of the bar rectangle of a bar point on x/y axes, used as an animation state that can
    /// be assigned from or compared with another cache.
    /// </summary>
    public class _BarXyCartesianPointAnimationViewCache : _CartesianPointAnimationViewCache<IBarXyCartesianPointView>, IBarXyCartesianPointAnimationViewCache
    {
        private readonly IBarXyCartesianPointView _view;
        private IRectangle _rectangle;

        public _BarXyCartesianPointAnimationViewCache(IBarXyCartesianPointView animationView) : base(animationView)
        {
            _view = animationView;
            var rectangle = animationView._getBarRectangle();
            _rectangle = rectangle == null ? null : rectangle.clone();
        }

        public IBarXyCartesianPointView _getBarXyCartesianPointView()
        {
            return _view;
        }

        public IRectangle _getRectangle()
        {
            return _rectangle;
        }

        /// <summary>
        /// Only the rectangle of a bar cache is copied; any other cache only copies what the base copies.
        /// </summary>
        public override void _assign(IAnimationViewCache cache)
        {
            if (cache is IBarXyCartesianPointAnimationViewCache barCache)
            {
                var rectangle = barCache._getRectangle();
                _rectangle = rectangle == null ? null : rectangle.clone();
            }
            base._assign(cache);
        }

        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is IBarXyCartesianPointAnimationViewCache barCache)
            {
                return _RectangleEqualityComparer._rectangleEqualityComparer._equalsWith(_rectangle, barCache._getRectangle()) && base.equalsWith(other);
            }
            return base.equalsWith(other);
        }
    }
}
