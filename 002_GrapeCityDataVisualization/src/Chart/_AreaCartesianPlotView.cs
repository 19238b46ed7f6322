/*
 * Area plot view that builds area group views owned by this plot and renders data labels in symbol
 * style. Stacked plots show nulls and NaNs as zero. The base fit-range padding and outline
 * adjustment apply only when symbols are shown.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _AreaCartesianPlotView<TOwnerView, TGroupView> : _BaseCartesianPlotView<TOwnerView, IAreaCartesianGroupView, ICartesianSeriesView, ICartesianPointView>, IAreaCartesianPlotView

		where TOwnerView : IPlotListLayoutView
		where TGroupView : IAreaCartesianGroupView
	{
		public _AreaCartesianPlotView(TOwnerView layoutView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(layoutView, definition, plotData)
		{
		}

		protected override IAreaCartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
		{
			return new _AreaCartesianGroupView<IAreaCartesianPlotView>(this, data);
		}

		public override IDataLabelsRender _getDataLabelsRender()
		{
			return new _CartesianSymbolDataLabelsRender(this);
		}

		public override ShowNulls _showNulls()
		{
			// When stacked, nulls are shown as zero whatever the base setting says; an unstacked
			// plot defers to the base setting.
			if (this._isStack())
			{
				return ShowNulls.zero;
			}

			return base._showNulls();
		}

		public override ShowNulls _showNaNs()
		{
			if (this._isStack())
			{
				return ShowNulls.zero;
			}

			return base._showNaNs();
		}

		protected override void _analysisFitRangePadding()
		{
			// Without symbols, no padding analysis runs, so the fit range gains nothing here.
			if (this.showSymbol())
			{
				base._analysisFitRangePadding();
			}
		}

		protected override IRectangle _getModifiedOutlineRectangle(IRectangle outlineRect)
		{
			if (this.showSymbol())
			{
				return base._getModifiedOutlineRectangle(outlineRect);
			}
			// Without symbols, the outline rectangle passes through unchanged.
			return outlineRect;
		}
	}
}
