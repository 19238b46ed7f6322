/*
 * An abstract generic view that passes its owner view and definition to _BaseCoordinateSystemView
 * unchanged and adds no members of its own.
 */
namespace GrapeCity.DataVisualization.Chart {
public
abstract class _ScrollableCoordinateSystemView<TOwnerView, TDefinition, TPlotListView>
	: _BaseCoordinateSystemView<TOwnerView, TDefinition, TPlotListView>
	where TOwnerView : class, ILayoutView
	where TDefinition : class, ICoordinateSystemDefinition
	where TPlotListView : class, IPlotListView
{
	public _ScrollableCoordinateSystemView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition) {
	}
}
}
