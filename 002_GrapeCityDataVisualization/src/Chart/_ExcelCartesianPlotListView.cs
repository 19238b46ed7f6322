/*
 * Cartesian plot list view that, after the base layout, builds a group shape covering the laid-out
 * rectangle. It then draws overlay views through that group, except in label rendering passes,
 * where overlays are drawn directly.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelCartesianPlotListView:_CartesianPlotListView
    {
        private IGroupGraphicsShape cab;
        public _ExcelCartesianPlotListView(ICartesianCoordinateSystemView ownerView):base(ownerView)
        {

        }
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutInnerContent(render, rectangle, context);

            this.cab = new _GroupGraphicsShape(_RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rectangle.left, rectangle.top, rectangle.width, rectangle.height));
        }
        /// <summary>
        /// Relies on _layoutInnerContent having run first, because the group shape is only created
        /// there.
        /// </summary>
        protected override void _drawOverlayViews(List<IPlotAdditionView> overlayViews, IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                base._drawOverlayViews(overlayViews, render, context);
                return;
            }
            cab._drawGroup(render, context, (IRender a, IRenderContext b) => {
                base._drawOverlayViews(overlayViews, a, b);
            });
        }
    }
}
