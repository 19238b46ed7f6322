/*
 * Layout model for a pane that lists its plot models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotsPaneModel : ILayoutModel, IViewModel, IQueryInterface
    {
        List<IPlotModel> plots { get; }
    }
}
