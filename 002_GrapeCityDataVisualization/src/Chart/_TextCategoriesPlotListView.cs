/*
 * Renders the owning coordinate system's Cartesian content. When scrolling is possible, it draws
 * that content inside a group clipped to the plot rectangle, so scrolled content stays within the
 * plot area. Otherwise it hands the render straight to the owner.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;

    using GrapeCity.DataVisualization.TypeScript;
    using M = GrapeCity.DataVisualization.TypeScript.Math;

    public class _TextCategoriesPlotListView : _PlotListView<ITextCategoriesCoordinateSystemView>, ITextCategoriesPlotListView
    {
        public _TextCategoriesPlotListView(ITextCategoriesCoordinateSystemView ownerView)
            : base(ownerView)
        {
        }

        public void _renderCartesianSystem(IRender render, IRenderContext context)
        {
            if (_canScroll())
            {                
                IRectangle rec = _getRectangle();

                string clipPathId = "";
                IClippingRegion clip = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rec.left, rec.top, rec.width, rec.height);
                // The owner draws through the group's own render passed to the callback, so
                // everything it draws is clipped to the rectangle.
                render.drawGroup(clipPathId, clip, null, (re) => this._owner._renderCartesianSystem(re, context));
            }
            else
            {
                _owner._renderCartesianSystem(render, context);
            }
        }
    }
}
