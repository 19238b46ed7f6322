/*
 * Adds total point data models into the given group, point and category lists, using the category
 * dimension.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IWaterfallTotalPointPolicy
    {
        void _addTotalPointDataModel(List<ICartesianGroupData> groups, List<ICartesianPointData> points, IDimension categoryDimension, List<ICategoryDataModel> categoryModels);
    }
}
