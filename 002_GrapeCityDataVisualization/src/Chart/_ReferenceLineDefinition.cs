/*
 * Defines a reference line overlay for a plot. It stores the overlay option, sets up legend
 * support with the reference line symbol builder, and creates the overlay view only for cartesian
 * plots that are not text cartesian plots.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// ReferenceLine定义
    /// </summary>
    public class _ReferenceLineDefinition : _BaseOverlayDefinition<IReferenceLineOverlayOption>, IReferenceLineDefinition
    {
        private IOverlayLegendDefinition __overlayLegendDefinition;
        public IOverlayLegendDefinition _overlayLegendDefinition { get { return this.__overlayLegendDefinition; } private set { this.__overlayLegendDefinition = value; } }

        /// <summary>
        /// `OverlayDisplay.Front` is passed to `_toNonNullEnum` as the fallback for
        /// `option.display`; the legend definition is built once per definition.
        /// </summary>
        public _ReferenceLineDefinition(IPlotDefinition plotDefinition, IReferenceLineOverlayOption option) : base(plotDefinition, option, _EnumExtension._toNonNullEnum(option.display, OverlayDisplay.Front))
        {
            var legendSymbolViewBuilder = new _ReferenceLineOverlayLegendSymbolViewBuilder();
            this._overlayLegendDefinition = new _OverlayLegendDefinition(plotDefinition, legendSymbolViewBuilder);
        }


        public IReferenceLineOverlayOption _getReferenceLineOverlayOption()
        {
            return _option;
        }

        /// <summary>
        /// Text cartesian plot views are rejected first, even though such a view may also match
        /// `ICartesianPlotView`; any plot view that is not cartesian also yields null.
        /// </summary>
        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if (((plotView is ITextCartesianPlotView)) == false)
            {
                if (plotView is ICartesianPlotView)
                {
                    return new _ReferenceLineCartesianOverlayView<ICartesianPlotView, IReferenceLineOverlayOption, _ReferenceLineDefinition>((ICartesianPlotView)plotView, this);
                }
            }

            return null;
        }

        /// <summary>
        /// A new legend items builder is created on each call.
        /// </summary>
        public IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _ReferenceLineOverlayLegendItemsBuilder();
        }
    }
}
