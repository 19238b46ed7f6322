/*
 * Group of error bar item views: it creates or updates items with a calculator, binds point views
 * and computes a nullable range over given items.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IErrorBarGroup
    {
        List<IErrorBarCartesianOverlayItemView> _itemViews();
        void _createOrUpdateItems(IVariabilityCalculator calculator);
        List<double?> _range(List<IErrorBarCartesianOverlayItemView> items);
        void _bindPointView();
    }
}
