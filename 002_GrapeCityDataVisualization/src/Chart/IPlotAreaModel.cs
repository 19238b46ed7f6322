/*
 * Read-only model of a plot area that gives a row and a column index, plus lists of its legend
 * models and plots pane models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAreaModel : IViewModel, IQueryInterface
    {
        int row { get; }
        int column { get; }
        List<ILegendModel> legends { get; }
        List<IPlotsPaneModel> plotsPanes { get; }
    }
}
