/*
 * Excel xy Cartesian coordinate system view that differs from its base only in creating an
 * _ExcelCartesianPlotListView as its plot list view, so overlay drawing follows that class's
 * rules.
 */
namespace GrapeCity.DataVisualization.Chart
{

    public class _ExcelXyCartesianCoordinateSystemView<TOwnerView> : _XyCartesianCoordinateSystemView<TOwnerView> where TOwnerView : class, ILayoutView
    {
        public _ExcelXyCartesianCoordinateSystemView(TOwnerView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {

        }

        protected override ICartesianPlotListView _createPlotListView()
        {
            return new _ExcelCartesianPlotListView(this);
        }
    }
}
