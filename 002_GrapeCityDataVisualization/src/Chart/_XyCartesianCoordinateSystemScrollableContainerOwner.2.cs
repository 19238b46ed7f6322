/*
 * Builds and drives the scrollable container for an XY Cartesian coordinate system. It measures a
 * viewport that stretches the plot rectangle out to the vertical axes' right edge and the
 * horizontal axes' bottom edge. It passes that viewport, the plot's logical size and the leftover
 * space to a scroll utility that places offset scrollbars. Scroll positions are then forwarded to
 * both axes views and the plot list, and no container is built when no dv view is found for the
 * owner.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    using M = GrapeCity.DataVisualization.TypeScript.Math;

    public class _XyCartesianCoordinateSystemConstants
    {
        public const string _layoutType = "Xy";
    }

    public class _XyCartesianCoordinateSystemScrollableContainerOwner<TOwnerView> :
        _CartesianCoordinateSystemScrollableContainerOwner<TOwnerView>
        where TOwnerView : IXyCartesianCoordinateSystemView
    {
        public _XyCartesianCoordinateSystemScrollableContainerOwner(TOwnerView owner, bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
            : base(owner, horizontalScrollbarVisible, verticalScrollbarVisible)
        {
        }
        
        // Override
        protected override IScrollableContainer _createScrollableContainer(bool horizontalScrollbarVisible, bool verticalScrollbarVisible)
        {
            IDvView dv = _ViewUtility._dvView(_owner);
            if (dv != null)
            {
                IRectangle outerRectangle = this._getOuterRectangle();
                IRectangle plotRect = _owner._getPlotListView()._getRectangle();
                // These are the viewport's extra space below and to the right of the plot, clamped
                // at zero; e.g. an outer bottom of 300 and a plot bottom of 260 give a scrollable
                // height of 40.
                double scrollableHeight = M.max(0, outerRectangle.bottom - plotRect.bottom);
                double scrollableWidth = M.max(0, outerRectangle.right - plotRect.right);

                return _ScrollUtility._buildScrollableContainerWithOffsetScrollbars
                (
                    this, dv, outerRectangle, plotRect, _owner._getPlotListView()._getLogicSize(), horizontalScrollbarVisible, verticalScrollbarVisible, scrollableHeight, scrollableWidth
                );
            }

            return null;
        }

        // 说明 -- getter, 返回滚动视口矩形
        private IRectangle _getOuterRectangle()
        {
            IRectangle outerRectangle = _owner._getPlotListView()._getRectangle();

            // The width grows by how far the vertical axes extend past the plot's right edge, and
            // the height by how far the horizontal axes extend below the plot's bottom.
            outerRectangle = DrawingFactory.buildRectangle
            (
                outerRectangle.left,
                outerRectangle.top,
                outerRectangle.width + (_owner._verticalAxesView()._getRectangle().right - outerRectangle.right),
                outerRectangle.height + (_owner._horizontalAxesView()._getRectangle().bottom - outerRectangle.bottom)
            );

            return outerRectangle;
        }

        // Override
        public override void _scrollTo(double x, double y)
        {

            // Each axis view scrolls only along its own direction, while the plot list moves on
            // both, keeping the axes aligned with the plot.
            _owner._horizontalAxesView()._scrollTo(x, 0);
            _owner._verticalAxesView()._scrollTo(0, y);
            _owner._getPlotListView()._scrollTo(x, y);

        }

    }

}
