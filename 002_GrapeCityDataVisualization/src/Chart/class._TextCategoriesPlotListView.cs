/*
 * Draws the owner coordinate system's Cartesian system, clipped to this view's rectangle inside a
 * render group when scrolling is possible, and unclipped otherwise.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _TextCategoriesPlotListView :
		_PlotListView<ITextCategoriesCoordinateSystemView>,
		ITextCategoriesPlotListView
	{
		public _TextCategoriesPlotListView(ITextCategoriesCoordinateSystemView ownerView) : base(ownerView)
		{
		}
		public void _renderCartesianSystem(IRender render, IRenderContext context)
		{
						if (_canScroll())
			{				IRectangle rect = _getRectangle();
				string key = "";
				IClippingRegion region = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
				// The owner draws through the group's render t, not the outer render, so its
				// output falls within the clipping region.
				render.drawGroup(key, region, null, t =>
			   {
				   _owner._renderCartesianSystem(t, context);
			   });
			}
			else
			{
				_owner._renderCartesianSystem(render, context);
			}
		}
	}
}
