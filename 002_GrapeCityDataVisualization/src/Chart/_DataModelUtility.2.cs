/*
 * Helpers that ask point or plot data for a data-model interface by name. A null argument, or a
 * result not of the requested type, gives null.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DataModelUtility
    {
        public static IPointDataModel _toPointDataModel(IPointData data)
        {
            return data != null ? (data.queryInterface("pointDataModel") as IPointDataModel) : null;
        }

        public static IPlotDataModel _toPlotDataModel(IPlotData data)
        {
            return data != null ? (data.queryInterface("plotDataModel") as IPlotDataModel) : null;
        }
    }
}
