/*
 * Configures line plots: it holds a line-specific curve segment style policy, builds its encodings
 * with the line/scatter builder and creates line plot views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _LineCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>, ILineCartesianPlotDefinition where TOwner : class, ILayoutDefinition
    {
        private readonly ICurveSegmentStylePolicy _curveSegmentStylePolicy;

        public _LineCartesianPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder)
            : base(layoutDefinition, schema, option, legendSymbolViewBuilder)
        {
            // One policy object per definition, returned by every _getCurveSegmentStylePolicy
            // call.
            this._curveSegmentStylePolicy = new _LineCurveSegmentStylePolicy();
        }

        public override ICurveSegmentStylePolicy _getCurveSegmentStylePolicy()
        {
            return this._curveSegmentStylePolicy;
        }

        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(GrapeCity.DataVisualization.Options.IPlotEncodingsOption option)
        {
            // A fresh builder is made on each call and given this definition together with the
            // encodings option.
            return new _LineScatterCartesianEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // Only Cartesian plot data yields a view; any other plot data returns null.
            if (plotData is ICartesianPlotData)
            {
                return new _LineCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
            }
            return null;
        }
    }

}
