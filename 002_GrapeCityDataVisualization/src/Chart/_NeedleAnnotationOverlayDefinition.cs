/*
 * Defines the needle overlay for a plot. It hands the plot definition and needle option to the
 * line annotation base along with the needle legend symbol view builder. It also exposes the
 * stored option and supplies the overlay view and legend items builder.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NeedleAnnotationOverlayDefinition : _LineAnnotationDefinition<INeedleOverlayOption>
    {
        public _NeedleAnnotationOverlayDefinition(IPlotDefinition plotDefinition, INeedleOverlayOption option) : base(plotDefinition, option, new _NeedleAnnotationOverlayLegendSymbolViewBuilder())
        {
        }

        public INeedleOverlayOption _getNeedleOverlayOption()
        {
            return this._option;
        }

        /// <summary>
        /// A view is built only when the option type is "needle" and the plot is a cartesian plot
        /// view that is not a text cartesian plot view. Every other case returns null.
        /// </summary>
        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if ((this._getNeedleOverlayOption().type == "needle"))
                if ((!(plotView is ITextCartesianPlotView)))
                    if ((plotView is ICartesianPlotView))
                        return new _NeedleAnnotationCartesianOverlayView<ICartesianPlotView, INeedleOverlayOption, _NeedleAnnotationOverlayDefinition>(plotView as ICartesianPlotView, this);
            return null;
        }

        /// <summary>
        /// Each call returns a new legend items builder.
        /// </summary>
        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _NeedleAnnotationOverlayLegendItemsBuilder();
        }
    }
}
