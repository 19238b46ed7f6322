/*
 * Excel variant of the Cartesian plot list view. During layout it wraps the inner content
 * rectangle in a group shape, and it later draws overlay views through that group except in the
 * label-rendering pass.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public class _ExcelCartesianPlotListView : _CartesianPlotListView
    {
        public _ExcelCartesianPlotListView(ICartesianCoordinateSystemView ownerView) : base(ownerView)
        {

        }

        private IGroupGraphicsShape _plotListShape;

        /// <summary>
        /// This must run before _drawOverlayViews, since the group shape used there is only
        /// assigned here.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutInnerContent(render, rectangle, context);
            this._plotListShape = new _GroupGraphicsShape(
                _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(
                    rectangle.left, rectangle.top, rectangle.width, rectangle.height));
        }

        protected override void _drawOverlayViews(List<IPlotAdditionView> overlayViews, IRender render, IRenderContext context)
        {
            if (!context._renderLabel)
            {
                // The base overlay drawing runs inside the group with the render and context the
                // group passes to the callback.
                this._plotListShape._drawGroup(render, context, (r, c) => { base._drawOverlayViews(overlayViews, r, c); });
            }
            else
            {
                base._drawOverlayViews(overlayViews, render, context);
            }
        }
    }
}
