using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PathAnnotationDefinition : _BaseShapeAnnotationOverlayDefinition<IPathAnnotationOption>
    {
        public _PathAnnotationDefinition(IPlotDefinition plotDefinition, IPathAnnotationOption option) : base(plotDefinition, option, new LegendSymbolViewBuilder())
        {
        }

        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _PathOverlayLegendItemsBuilder();
        }

        protected override IOverlayView _createOverlayViewFromCoordinateValueExpression(ICartesianPlotView plotView, ICoordinateValueExpression coordinateValueExpression)
        {
            return new _PathAnnotationCoordinateValueCartesianOverlayView<ICartesianPlotView, IPathAnnotationOption, _PathAnnotationDefinition>(plotView, this, coordinateValueExpression);
        }

        protected override IOverlayView _createOverlayViewFromDataPointPointPathExpressions(ICartesianPlotView plotView, List<IDataPointPointPathExpression> dataPointPointPathExpressions)
        {
            return new _PathAnnotationDataPointCartesianOverlayView<ICartesianPlotView, IPathAnnotationOption, _PathAnnotationDefinition>(plotView, this, dataPointPointPathExpressions);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    internal class LegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get; private set; }

        public LegendSymbolViewBuilder()
        {
            this._plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                var overlayLegendItemData = legendItemView._data as IOverlayLegendItemDataModel;

                var legendSymbolStyleBuilder = overlayLegendItemData._getLegendSymbolStyleBuilder();
                return new _OverlayRectSymbol(legendItemView, legendSymbolStyleBuilder);
            }

            return null;
        }
    }
}
