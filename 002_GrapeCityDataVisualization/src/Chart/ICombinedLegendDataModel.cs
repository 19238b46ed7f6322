/*
 * Legend data model that holds a list of other legend models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICombinedLegendDataModel: ILegendDataModel
    {
        List<ILegendDataModel> _legends { get; }
    }
}
