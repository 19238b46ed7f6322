namespace GrapeCity.DataVisualization.Chart
{
    public partial class _LineCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner> where TOwner : class, ILayoutDefinition
    {
        private readonly ICurveSegmentStylePolicy _curveSegmentStylePolicy;

        public override ICurveSegmentStylePolicy _getCurveSegmentStylePolicy()
        {
            return this._curveSegmentStylePolicy;
        }

        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(GrapeCity.DataVisualization.Options.IPlotEncodingsOption option)
        {
            return new _LineScatterCartesianEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            if (plotData is ICartesianPlotData)
            {
                return new _LineCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
            }
            return null;
        }
    }

    public class _LineCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _LineCartesianPlotPlugin()
        {
            this.name = "cartesian";
            this.type = "line";
            this.priority = 0;
        }
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if (option.type == "line")
            {
                return new _LineCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
            }
            return null;
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IPlotDefinitionBuilder" || name == null)
            {
                return this;
            }
            return null;
        }
    }

    public class _LineCartesianLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        public _LineCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true) : base(showSymbols, useSymbolStyle)
        {
        }
    }

}
