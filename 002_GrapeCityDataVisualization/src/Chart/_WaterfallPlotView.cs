/*
 * Waterfall plot view that builds waterfall group views over its cartesian groups, uses the
 * waterfall layout policy by default, and exposes its definition typed as a waterfall definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _WaterfallPlotView<TOwnerView> : _BaseBarCartesianPlotView<TOwnerView, IWaterfallPlotDefinition, ICartesianPlotData, ICartesianGroupView>, IWaterfallPlotView
		where TOwnerView : class, IPlotListLayoutView
	{
		public _WaterfallPlotView(TOwnerView ownerView, IWaterfallPlotDefinition definition, ICartesianPlotData plotData)
			: base(ownerView, definition, plotData)
		{
		}

		protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
		{
			return new _WaterfallGroupView<IWaterfallPlotDefinition, _WaterfallPlotView<TOwnerView>, ICartesianGroupData>(this, data);
		}

		protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
		{
			return new _WaterfallPlotLayoutPolicy();
		}

		public IWaterfallPlotDefinition _getWaterfallPlotDefinition()
		{
			return this._definition;
		}

		/// <summary>
		/// Bars count as rectangles only in cartesian axis mode; any other axis mode reports false.
		/// </summary>
		public override bool _isRectangleBar()
		{
			return this._getAxisMode() == AxisMode.Cartesian;
		}
	}
}
