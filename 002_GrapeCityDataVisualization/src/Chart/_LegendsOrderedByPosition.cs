using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Chart.DataSeries;
using GrapeCity.DataVisualization.Option;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Components;
using GrapeCity.DataVisualization.RBush;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.CoordinateSystem;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart._Internal;
using GrapeCity.DataVisualization.Chart.Components.GeometryMaps;
using GrapeCity.Common.Drawing;
using GrapeCity.DataVisualization.Chart.Components.Geometries;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _LegendsOrderedByPosition
    {
        private List<ILegendView> _legendViews;
        private ILegendsOption _legendsOption;

        public _LegendsOrderedByPosition(ILegendsOption legendsOption, List<ILegendView> legendViews)
        {
            this.legendsOption = legendsOption;
            this.legendViews = legendViews;
        }

        public List<ILegendView> legendViews {
            get {
                return this._legendViews;
            }
            private set {
                this._legendViews = value;
            }
        }

        public ILegendsOption legendsOption {
            get {
                return this._legendsOption;
            }
            private set {
                this._legendsOption = value;
            }
        }
    }
}
