/*
 * Layout view for a list of plots. It gives its rectangle, its data label rectangle, its
 * coordinate system views, and the view matching a given coordinate system definition.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotListLayoutView: ILayoutView, IViewModel
    {
        IRectangle _rectangle();

        List<ICoordinateSystemView> _coordinateSystemViews();

        IRectangle _dataLabelsRectangle();
        ICoordinateSystemView _coordinateSystemView(ICoordinateSystemDefinition coordinateSystemDefinition);
    }
}
