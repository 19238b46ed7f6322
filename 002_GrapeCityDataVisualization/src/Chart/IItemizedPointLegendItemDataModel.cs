/*
 * Itemized legend item tied to one data point, which is identified by a data value key, together
 * with the point views related to it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public interface IItemizedPointLegendItemDataModel : IItemizedLegendItemDataModel
    {
        DataValueType _dataPointKey();

        List<IPointView> _getRelatedPointViews();
    }
}
