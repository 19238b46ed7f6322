/*
 * Cartesian plot data model that adds per-category data models and the dimensions used for
 * hierarchical categories.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public interface ICartesianCategoryPlotDataModel : ICartesianPlotDataModel
    {
        List<ICategoryDataModel> categoryModels { get; }

        List<IDimension> _getHierarchicalDimensions();
    }
}
