/*
 * Layout model for a pane, listing the plot models it holds.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotsPaneModel : ILayoutModel
    {
        List<IPlotModel> plots { get;  }
    }
}
