/*
 * Declares a partial interface whose method adds total point data models, given the groups, the
 * point list, the category dimension and the category models.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IWaterfallTotalPointPolicy
    {
        void _addTotalPointDataModel(System.Collections.Generic.List<ICartesianGroupData> groups, System.Collections.Generic.List<ICartesianPointData> points, IDimension categoryDimension, System.Collections.Generic.List<ICategoryDataModel> categoryModels);
    }
}
