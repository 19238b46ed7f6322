/*
 * Definition of a reference band overlay. It converts a nullable display setting into a concrete
 * value, carries a legend definition, and creates the Cartesian overlay view for suitable plot
 * views.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceBandDefinition : _BaseOverlayDefinition<IReferenceBandOverlayOption>, ILegendOverlayDefinition
    {
        private IOverlayLegendDefinition _legendDefinition;

        /// <summary>
        /// If `option.display` is null, the display falls back to the default `OverlayDisplay`
        /// value.
        /// </summary>
        public _ReferenceBandDefinition(IPlotDefinition plotDefinition, IReferenceBandOverlayOption option) : base(plotDefinition, option, _EnumExtension._toNonNullEnum<OverlayDisplay>(option.display, default(OverlayDisplay)))
        {
            // The legend definition is created without a targets builder.
            _overlayLegendDefinition = new _OverlayLegendDefinition(plotDefinition, default(IOverlayLegendTargetsBuilder));
        }
        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // Text Cartesian plot views are excluded even though they may also be Cartesian plot
            // views. Non-Cartesian views also get null.
            if (!(plotView is ITextCartesianPlotView))
            {
                if (plotView is ICartesianPlotView)
                {
                    return new _ReferenceBandCartesianOverlayView<ICartesianPlotView, IReferenceBandOverlayOption, _ReferenceBandDefinition>(plotView as ICartesianPlotView, this);
                }
            }
            return null;
        }
        public IOverlayLegendDefinition _overlayLegendDefinition { get { return this._legendDefinition; } private set { this._legendDefinition = value; } }
        /// <summary>
        /// A new items builder is returned on every call.
        /// </summary>
        public IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _OverlayLegendItemsBuilder();
        }
    }
}
