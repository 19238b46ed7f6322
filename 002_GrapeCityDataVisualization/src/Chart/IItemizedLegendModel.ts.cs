/*
 * Legend model that exposes a list of legend item models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemizedLegendModel : ILegendModel
    {
        List<ILegendItemModel> items { get; }
    }
}
