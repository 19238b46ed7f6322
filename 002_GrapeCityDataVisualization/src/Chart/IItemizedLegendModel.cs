/*
 * A legend model that lists the models of its items.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemizedLegendModel : ILegendModel
    {
        List<ILegendItemModel> items { get; }
    }
}
