using v3000.DataTypeStructure;
using v3000.collections;
using GrapeCity.DataVisualization.MechSerializer;
using GrapeCity.DataVisualization.JSEngine;
using GrapeCity.Framework.Common;
using GrapeCity.DataVisualization.MechSerializer.serializeSources;
using GrapeCity.DataVisualization.Basic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Cartesian.DataModel;
using GrapeCity.DataVisualization.Chart.Cartesian.Models;
using GrapeCity.DataVisualization.Chart.Web;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart.Cartesian.Models.image;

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
