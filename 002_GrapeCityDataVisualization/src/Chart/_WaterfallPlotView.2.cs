/*
 * Bar plot view for waterfall charts that builds a waterfall group view for each group and hands
 * back its definition as a waterfall definition.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallPlotView<TOwnerView> : _BarCartesianPlotView<TOwnerView>, IWaterfallPlotView where TOwnerView : IPlotListLayoutView
    {
        public _WaterfallPlotView(TOwnerView layoutView, IWaterfallPlotDefinition definition, ICartesianPlotData plotData) : base(layoutView, definition, plotData)
        {

        }

        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _WaterfallGroupView(this, data);
        }

        public IWaterfallPlotDefinition _getWaterfallPlotDefinition()
        {
            // The as cast yields null if the stored definition is not a waterfall definition.
            return _definition as IWaterfallPlotDefinition;
        }

        public override bool _isRectangleBar()
        {
            // Bars count as rectangles only in the normal axis mode; every other mode gives false.
            return _getAxisMode() == AxisMode.normal;
        }
    }
}
