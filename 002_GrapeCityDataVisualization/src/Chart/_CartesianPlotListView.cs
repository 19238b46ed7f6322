/*
 * Renders a Cartesian plot list only during the render pass whose z-level matches its own, handing
 * the drawing to the owning coordinate-system view. When the list can scroll, that drawing is
 * wrapped in a group clipped to the list's rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Text.Json;

	public class _CartesianPlotListView : GrapeCity.DataVisualization.Chart._PlotListView<GrapeCity.DataVisualization.Chart.ICartesianCoordinateSystemView>, GrapeCity.DataVisualization.Chart.ICartesianPlotListView
	{
		public _CartesianPlotListView(GrapeCity.DataVisualization.Chart.ICartesianCoordinateSystemView ownerView) : 
				base(ownerView)
		{

		}
		public void _renderCartesianSystem(GrapeCity.DataVisualization.Chart.IRender render, GrapeCity.DataVisualization.Chart.IRenderContext context)
		{
			// Any other z-level draws nothing, so a list renders once across the passes.
			if (this._zLevel == context._currentZLevel)
			{
				if (this._canScroll())
				{
					GrapeCity.DataVisualization.Chart.IRectangle r = this._getRectangle();
					string id = "";
					// The clip matches the list's own rectangle, so scrolled content outside it is
					// hidden.
					GrapeCity.DataVisualization.Chart.IClippingRegion clippingRegion = GrapeCity.DataVisualization.Chart.RegionBuilder.defaultRegionBuilder.buildRectangleRegion(r.left, r.top, r.width, r.height);
					render.drawGroup(id, clippingRegion, null, delegate (GrapeCity.DataVisualization.Chart.IRender groupRender)
					{
						this._owner._renderCartesianSystem(groupRender, context);
					});
				}
				else
				{
					// Without scrolling, no clip is needed and the owner draws straight onto the
					// given render.
					this._owner._renderCartesianSystem(render, context);
				}
			}
		}
	}
}
