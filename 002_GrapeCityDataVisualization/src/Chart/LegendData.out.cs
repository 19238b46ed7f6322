// Copies kept out of the build, moved unchanged from LegendData.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.TreeMap;
using GrapeCity.DataVisualization.Chart.Sankey;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Graph;

namespace GrapeCity.DataVisualization.Chart
{

    public class _DefaultLegendDataPointsPolicy : ILegendDataPointsPolicy, ILegendDataPointsPolicyBuilder
    {
        public static readonly _DefaultLegendDataPointsPolicy _legendDataPointsPolicy = new _DefaultLegendDataPointsPolicy();
        public ILegendDataPointsPolicy _buildDataPointsPolicy(ILegendDataModel legendDataModel)
        {
            if (legendDataModel is ISingleLegendDataModel ||
                legendDataModel is IMergedLegendDataModel)
                return this;
            return null;
        }

        public List<IPointView> _getPointViews(IPlotAreaView plotArea, ILegendDataModel legendDataModel)
        {
            List<IPointView> pointViews = new List<IPointView>();

            foreach (var plotView in legendDataModel._findRelatedPlotViews(plotArea))
            {
                foreach(var point in plotView._getPointViews())
                {
                    pointViews.push(point);
                }
            }

            pointViews.sort((a, b) => a._getDataIndex() - b._getDataIndex());

            return pointViews;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "legendDataPointsPolicy" || name == "legendDataPointsPolicyBuilder")
            {
                return this;
            }

            return null;
        }
    }
}
