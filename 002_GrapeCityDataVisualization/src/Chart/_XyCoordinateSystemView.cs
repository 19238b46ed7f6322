
/*
 * A concrete coordinate system view whose only addition to the base is creating its plot list as a
 * _PlotListView owned by this view.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _XyCoordinateSystemView:_BaseCoordinateSystemView<ILayoutView,ICoordinateSystemDefinition,IPlotListView>, IXyCoordinateSystemView
	{
		public _XyCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition definition) : base(ownerView, definition) { }
		
		protected override IPlotListView _createPlotListView()
		{
			return new _PlotListView<ICoordinateSystemView>(this);
		}
	}
}
