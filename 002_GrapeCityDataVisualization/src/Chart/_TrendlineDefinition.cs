/*
 * Describes a trendline overlay for a plot. It keeps the trendline option and sets up legend
 * support with a line-symbol view builder. It creates the overlay view only for cartesian plots
 * that are not text cartesian plots.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TrendlineDefinition : _BaseOverlayDefinition<ITrendlineOverlayOption>, ITrendlineDefinition
    {
        private IOverlayLegendDefinition a;

        /// <summary>
        /// When the option leaves display unset, the overlay goes in front of the plot.
        /// </summary>
        public _TrendlineDefinition(IPlotDefinition plotDefinition, ITrendlineOverlayOption option)
            : base(plotDefinition, option, _EnumExtension._toNonNullEnum(option.display, OverlayDisplay.Front))
        {
            var overlayLegendSymbolViewBuilder = new _TrendlineLineOverlayLegendSymbolViewBuilder();
            this._overlayLegendDefinition = new _OverlayLegendDefinition(plotDefinition, overlayLegendSymbolViewBuilder);
        }

        public ITrendlineOverlayOption _getTrendlineOverlayOption()
        {
            return _option;
        }

        /// <summary>
        /// No density is supplied for trendlines.
        /// </summary>
        public double? _getDensity()
        {
            return null;
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // This test runs first, so a text cartesian plot view gets null even when it is also
            // cartesian.
            if (plotView is ITextCartesianPlotView)
            {

            }
            else if (plotView is ICartesianPlotView)
            {
                return new _TrendlineCartesianOverlayView<ICartesianPlotView, ITrendlineOverlayOption, _TrendlineDefinition>(plotView as ICartesianPlotView, this);
            }
            return null;
        }

        /// <summary>
        /// Each call makes a new builder.
        /// </summary>
        public IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _TrendlineLineOverlayLegendItemsBuilder();
        }

        public IOverlayLegendDefinition _overlayLegendDefinition
        {
            get
            {
                return this.a;
            }
            private set
            {
                this.a = value;
            }
        }
    }
}
