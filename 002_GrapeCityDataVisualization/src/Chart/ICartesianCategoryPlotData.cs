/*
 * Cartesian plot data that also exposes category models and the dimensions that form their
 * hierarchy.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianCategoryPlotData : ICartesianPlotData
    {
        List<ICategoryDataModel> categoryModels { get; }
        List<IDimension> _getHierarchicalDimensions();
    }
}
