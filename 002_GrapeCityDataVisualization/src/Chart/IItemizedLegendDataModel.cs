/*
 * Legend data made up of a list of legend item data models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemizedLegendDataModel : ILegendDataModel
    {
        List<ILegendItemDataModel> _items();
    }
}
