/*
 * Area plot definition that owns one curve segment style policy and makes area plot views. The
 * policy is created once, at construction, and the same instance is returned on every request.
 * Views are made only for cartesian plot data.
 */
namespace GrapeCity.DataVisualization.Chart {

	public class _AreaCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>, IAreaCartesianPlotDefinition where TOwner : class, ILayoutDefinition {
		private readonly ICurveSegmentStylePolicy _curveSegmentStylePolicy;

		public _AreaCartesianPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder = null)
			: base(layoutDefinition, schema, option, legendSymbolViewBuilder) {
			// Each definition gets its own policy, and the policy is never replaced afterwards.
			this._curveSegmentStylePolicy = new _CurveSegmentStylePolicy();
		}

		public override ICurveSegmentStylePolicy _getCurveSegmentStylePolicy() {
			return this._curveSegmentStylePolicy;
		}

		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData) {
			if(plotData is ICartesianPlotData) {
				return new _AreaCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
			}
			// Plot data that is not cartesian gets no view, so callers receive null.
			return null;
		}
	}
}
