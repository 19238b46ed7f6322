using GrapeCity.DataVisualization.Options;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// ILineCartesianPlotView
    /// </summary>
    public interface ILineCartesianPlotView: ICartesianPlotView
    {

    }

}
