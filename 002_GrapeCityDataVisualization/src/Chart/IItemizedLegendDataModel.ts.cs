/*
 * Legend data model that lists its item data models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemizedLegendDataModel : ILegendDataModel
    {
        List<ILegendItemDataModel> _items();
    }
}
