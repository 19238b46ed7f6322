/*
 * Base for coordinate system views that is generic over owner, definition and plot list types. It
 * adds nothing beyond forwarding the owner and definition to _BaseCoordinateSystemView.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// The base class is closed over ILayoutView, so the owner is handled as ILayoutView there and
	/// TOwnerView only types the constructor argument.
	/// </summary>
	public abstract class _ScrollableCoordinateSystemView<TOwnerView, TDefinition, TPlotListView> : _BaseCoordinateSystemView<ILayoutView, TDefinition, TPlotListView> where TOwnerView : ILayoutView where TDefinition : ICoordinateSystemDefinition where TPlotListView : IPlotListView
	{
		public _ScrollableCoordinateSystemView(TOwnerView ownerView, TDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
		{
		}
	}
}
