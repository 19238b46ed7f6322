/*
 * Area chart plot view that creates one area group view per group's data, using the cartesian
 * layout policy and a symbol data-labels render. Stacked plots show nulls and NaNs as gaps
 * whatever the base setting is. The base fit-range padding and the outline-rectangle change apply
 * only when symbols are shown.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    ///<summary>
    /// Represents a AreaCartesianPlotView object.
    ///</summary>
    public class _AreaCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView>
        where TOwnerView : class, IPlotListLayoutView
    {
        public _AreaCartesianPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData)
            : base(ownerView, definition, plotData)
        {
        }

        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _AreaCartesianGroupView<_AreaCartesianPlotView<TOwnerView>, ICartesianGroupData>(this, data);
        }

        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
        {
            return new _CartesianPlotLayoutPolicy();
        }

        public override IDataLabelsRender _getDataLabelsRender()
        {
            return new _CartesianSymbolDataLabelsRender(this);
        }

        public override ShowNulls _showNulls()
        {
            // A stacked plot forces gaps for null values instead of using the base setting.
            if (_isStack())
            {
                return ShowNulls.Gaps;
            }

            return base._showNulls();
        }

        public override ShowNulls _showNaNs()
        {
            // NaN values follow the same rule as nulls: gaps whenever the plot is stacked.
            if (_isStack())
            {
                return ShowNulls.Gaps;
            }

            return base._showNaNs();
        }

        protected override void _analysisFitRangePadding()
        {
            // Without symbols, the base padding analysis is skipped entirely.
            if (_getShowSymbol())
            {
                base._analysisFitRangePadding();
            }
        }

        protected override IRectangle _getModifiedOutlineRectangle(IRectangle outlineRect)
        {
            // Without symbols, the outline rectangle is returned unchanged.
            if (_getShowSymbol())
            {
                return base._getModifiedOutlineRectangle(outlineRect);
            }

            return outlineRect;
        }
    }
}
