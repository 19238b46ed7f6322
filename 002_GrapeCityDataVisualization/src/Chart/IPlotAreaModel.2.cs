/*
 * Model of a plot area: its row and column, its legend models and its plots-pane models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAreaModel:IViewModel, IQueryInterface
    {
        int row { get; }
        int column { get; }
        List<ILegendModel> legends { get; }
        List<IPlotsPaneModel> plotsPanes { get; }
    }
}
