/*
 * Holds the scrolling and rendering glue for Cartesian coordinate systems. The
 * scrollable-container owner builds its container from the plot list view's rectangle and logic
 * size. On a scroll, it moves the plot list and both axis views by the same offset so they stay
 * aligned. The plot list view draws the coordinate system through its owner only on its own z
 * level. When it can scroll, it wraps that drawing in a group clipped to its rectangle.
 */
using GrapeCity.DataVisualization.Mechanism;
using GrapeCity.DataVisualization.Mechanism.Converter;
using GrapeCity.DataVisualization.Mechanism.Value;
using GrapeCity.DataVisualization.Mechanism.Value.Converter;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianCoordinateSystemScrollableContainerOwner<TOwnerView> : _BaseScrollableContainerOwner<TOwnerView> where TOwnerView : class, ICartesianCoordinateSystemView
    {
        public _CartesianCoordinateSystemScrollableContainerOwner(TOwnerView owner, bool horizontalScrollbarVisible, bool verticalScrollbarVisible) : base(owner, horizontalScrollbarVisible, verticalScrollbarVisible) {
        }

        protected override IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
        {
            var plotListRect = _owner._getPlotListView()._getRectangle();
            return _ScrollUtility._buildScrollableContainer(this, _owner, plotListRect, plotListRect, _owner._getPlotListView()._getLogicSize(), horizontalScrollbarVisible, verticalScrollbarVisible);
        }

        /// <summary>
        /// All three views get the same x and y, so the axes follow the plot content. The plot list
        /// moves first, then the horizontal axes, then the vertical axes.
        /// </summary>
        public override void _scrollTo(double x, double y)
        {
            _owner._getPlotListView()._scrollTo(x, y);
            _owner._horizontalAxesView()._scrollTo(x, y);
            _owner._verticalAxesView()._scrollTo(x, y);
        }
    }

    public class _CartesianPlotListView : _PlotListView<ICartesianCoordinateSystemView>, ICartesianPlotListView
    {
        public _CartesianPlotListView(ICartesianCoordinateSystemView ownerView) : base(ownerView) {
        }

        public void _renderCartesianSystem(IRender render, IRenderContext context)
        {
            // Returns without drawing when the context is on a different z level.
            if (_zLevel != context._currentZLevel)
            {
                return;
            }
            // Without scrolling, no clipping group is needed, and the owner draws directly into
            // the given render.
            if (!_canScroll()) {
                _owner._renderCartesianSystem(render, context);
                return;
            }
            IRectangle rectangle = _getRectangle();
            string cssClass = "";
            // Clipping to the view's own rectangle keeps scrolled content outside that area from
            // being drawn.
            IClippingRegion clippingRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rectangle.left, rectangle.top, rectangle.width, rectangle.height);
            render.drawGroup(cssClass, clippingRegion, null, (_render) => _owner._renderCartesianSystem(_render, context));
        }
    }
}
