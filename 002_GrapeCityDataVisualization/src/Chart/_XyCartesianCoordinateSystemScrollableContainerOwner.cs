/*
 * Builds the scrollable container for an Xy Cartesian view whose plot area and axes scroll
 * together. The container covers the plot list plus the part of the axes that reaches past its
 * right and bottom edges, and that overhang is passed as the scrollbar offsets. Scrolling moves
 * the plot list in both directions, the horizontal axes only along x and the vertical axes only
 * along y.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyCartesianCoordinateSystemScrollableContainerOwner<TOwnerView>:
        _CartesianCoordinateSystemScrollableContainerOwner<TOwnerView>
        where TOwnerView: class,IXyCartesianCoordinateSystemView
    {
        public _XyCartesianCoordinateSystemScrollableContainerOwner(
            TOwnerView owner,
            bool horizontalScrollbarVisible,
            bool verticalScrollbarVisible
        ):
            base(
                owner,
                horizontalScrollbarVisible,
                verticalScrollbarVisible)
        {
        }

        protected override IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
        {
            var axesAreaRect = _getAxesAreaRectangle();

            var plotListRect = _owner._getPlotListView()._getRectangle();

            // Overhang of the axes area past the plot list, clamped at zero; e.g. axes right 520
            // and plot right 480 give 40, while an axis ending inside the plot gives 0.
            var actualWidth = Math.max(0, axesAreaRect.right - plotListRect.right);
            
            var actualHeight = Math.max(0, axesAreaRect.bottom - plotListRect.bottom);
            
            return _ScrollUtility._buildScrollableContainerWithOffsetScrollbars(
                this,
                _ViewUtility._findDvView(_owner),
                axesAreaRect,
                plotListRect,
                _owner._getPlotListView()._getLogicSize(),
                horizontalScrollbarVisible,
                verticalScrollbarVisible,
                actualHeight,
                actualWidth
            );
        }

        /// <summary>
        /// Keeps the plot list's left and top and stretches it to the right edge of the vertical
        /// axes view and the bottom edge of the horizontal axes view; e.g. a plot 400 wide ending
        /// at 480, with axes ending at 520, gives width 440.
        /// </summary>
        private IRectangle _getAxesAreaRectangle()
        {
            var rectangle = _owner._getPlotListView()._getRectangle();

            var horizontalAxesView = _owner._horizontalAxesView();

            var verticalAxesView = _owner._verticalAxesView();

            var result = DrawingFactory.buildRectangle(
                rectangle.left,
                rectangle.top,
                rectangle.width + (verticalAxesView._getRectangle().right - rectangle.right),
                rectangle.height + (horizontalAxesView._getRectangle().bottom - rectangle.bottom));

            return result;
        }

        /// <summary>
        /// Each axis list moves along one direction only, so axes follow the plot on their own
        /// direction and keep their other coordinate fixed.
        /// </summary>
        public override void _scrollTo(double x, double y)
        {
            _owner._getPlotListView()._scrollTo(x, y);

            _owner._horizontalAxesView()._scrollTo(x, 0);

            _owner._verticalAxesView()._scrollTo(0, y);
        }
    }
}
