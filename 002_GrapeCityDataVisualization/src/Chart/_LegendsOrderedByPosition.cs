/*
 * Holds one group: a legends option and the legend views that share it. The floating layer view
 * creates these while grouping, and adds later views to legendViews in place through the list
 * reference. Both setters are private, so only the constructor assigns the two values.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;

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
