/*
 * Legend item bound to one data point key, returning that key and the list of point views related
 * to it.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointLegendItemDataModel : ILegendItemDataModel, IStyleLegendItem, IColorLegendItem, IQueryInterface
    {
        DataValueType _dataPointKey();
        List<IPointView> _getRelatedPointViews();
    }
}
