/*
 * Defines a reference line overlay for a plot. It stores the option and turns a null display
 * setting into legendAndElements through _toNonNullEnum. It also creates a legend definition that
 * draws symbols with the reference line symbol builder. It builds overlay views only for cartesian
 * plots that are not text cartesian plots, and it supplies the builder that turns those views into
 * legend items.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceLineDefinition : _BaseOverlayDefinition<IReferenceLineOverlayOption>, IReferenceLineDefinition
    {
        public _ReferenceLineDefinition(IPlotDefinition plotDefinition, IReferenceLineOverlayOption option) : base(plotDefinition, option, _EnumExtension._toNonNullEnum(option.display, OverlayDisplay.legendAndElements))
        {
            _ReferenceLineOverlayLegendSymbolViewBuilder _legendItemViewBuilder = new _ReferenceLineOverlayLegendSymbolViewBuilder();
            // Created once per definition here, so every legend built from this definition shares
            // the same symbol view builder.
            _overlayLegendDefinition = new _OverlayLegendDefinition(plotDefinition, _legendItemViewBuilder);
        }
        public IReferenceLineOverlayOption _getReferenceLineOverlayOption()
        {
            return _option;
        }
        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // This test runs before the broader cartesian test, so a text cartesian plot view gets
            // no overlay even if it also implements ICartesianPlotView.
            if (plotView is ITextCartesianPlotView)
            {
                return null;
            }
            if (plotView is ICartesianPlotView)
            {
                _ReferenceLineCartesianOverlayView _overlayView = new _ReferenceLineCartesianOverlayView(plotView as ICartesianPlotView, this);
                return _overlayView;
            }
            return null;
        }
        public IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            // Each call returns a new, stateless builder.
            return new _ReferenceLineOverlayLegendItemsBuilder();
        }
        public IOverlayLegendDefinition _overlayLegendDefinition { private set; get; }
    }
}
