/*
 * Defines a trendline overlay for a plot: it keeps the trendline option, wires a legend definition
 * with a trendline symbol view builder, and creates the overlay view only for suitable plots. The
 * display position defaults to below the data sets when the option gives none.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TrendlineDefinition : _BaseOverlayDefinition<ITrendlineOverlayOption>, ITrendlineDefinition
    {
        public _TrendlineDefinition(IPlotDefinition plotDefinition, ITrendlineOverlayOption option) : base(plotDefinition,
            option, _EnumExtension._toNonNullEnum(option.display, OverlayDisplay.BelowDataSets))
        {
            var _legendSymbolViewBuilder = new _TrendlineLineOverlayLegendSymbolViewBuilder();
            _overlayLegendDefinition = new _OverlayLegendDefinition(plotDefinition, _legendSymbolViewBuilder);
        }

        public ITrendlineOverlayOption _getTrendlineOverlayOption()
        {
            return _option;
        }

        public double? _getDensity()
        {
            return null;
        }

        #region _BaseOverlayDefinition

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // Text cartesian plots and any plot that is not cartesian get no trendline view, so
            // null is returned.
            if (plotView is ITextCartesianPlotView || !(plotView is ICartesianPlotView))
                return null;
            return new _CartesianTrendlineOverlayView(plotView as ICartesianPlotView, this);
        }

        public IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _TrendlineLineOverlayLegendItemsBuilder();
        }

        #endregion

        #region ILegendOverlayDefinition

        public IOverlayLegendDefinition _overlayLegendDefinition { get; private set; }

        #endregion
    }
}
