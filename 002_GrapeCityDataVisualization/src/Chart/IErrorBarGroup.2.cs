/*
 * Declares a group of error bar overlay item views that creates or updates its items with a
 * variability calculator, reports a nullable value range for given items, and binds point views.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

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
