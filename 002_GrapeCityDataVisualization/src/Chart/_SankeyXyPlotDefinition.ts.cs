/*
 * Defines a Sankey plot drawn on Cartesian axes. The constructor reads the node gap and node width
 * from the Sankey config once, defaulting to 20 and 30 when a value is absent. The definition
 * creates an XY Sankey plot view and an XY Sankey data model, and it reports the Cartesian
 * coordinate system type.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Rekit;
using GrapeCity.DataVisualization.Rekit.Convert;
using GrapeCity.DataVisualization.Json;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Rekit.IO.Json;
using GrapeCity.DataVisualization.Util;
using static GrapeCity.DataVisualization.Debug;

using GrapeCity.DataVisualization.Drawing;
using System.Dynamic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyPlotDefinition<TOwner> : _BaseSankeyPlotDefinition<TOwner>, ISankeyXyPlotDefinition where TOwner : class, ILayoutDefinition
    {
        public _SankeyXyPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option) : base(layoutDefinition, schema, option)
        {
            // Both values are fixed at construction, because their setters are private.
            var sankeyConfig = this._getSankeyPlotConfigOption();
            this._nodeGap = this._calcNodeGap(sankeyConfig);
            this._nodeWidth = this._calcNodeWidth(sankeyConfig);
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // The `as` cast passes null when the plot data is not Sankey data.
            return new _XySankeyPlotView<IPlotListLayoutView>(ownerView, this, plotData as ISankeyPlotData);
        }

        protected override IPlotData _createPlotData(IDataSource dataSource)
        {
            var plotData = new _SankeyXyPlotDataModel(this, dataSource);
            // The data model is initialized before it is returned, so callers receive ready data.
            plotData._initialize();

            return plotData;
        }

        public double _nodeGap { get; private set; }
        public double _nodeWidth { get; private set; }

        public override string _getCoordinateSystemType()
        {
            return _ElementNameValues._Cartesian;
        }

        private double _calcNodeGap(ISankeyPlotConfigOption sankeyConfig)
        {
            // A missing node section or gap value falls back to 20 through the null-conditional
            // access.
            return _Utility._toNonNullNumber(sankeyConfig.node?.nodeGap, 20);
        }
        private double _calcNodeWidth(ISankeyPlotConfigOption sankeyConfig)
        {
            return _Utility._toNonNullNumber(sankeyConfig.node?.width, 30);
        }
    }
}
