using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Diagrams;
using GrapeCity.DataVisualization.Common.Misc;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart._Internal;
using GrapeCity.DataVisualization.Chart.Components.GeometryMaps;
using GrapeCity.Common.Drawing;
using GrapeCity.DataVisualization.Chart.Components.Geometries;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _FloatLegendLayerViewBuilder : ILegendLayerViewBuilder
    {
        public ILegendLayerView _buildLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews)
        {
            return new _FloatLegendLayerView(plotAreaView, legendViews);
        }
    }
}
