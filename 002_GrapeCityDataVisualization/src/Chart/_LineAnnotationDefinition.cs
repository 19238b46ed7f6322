/*
 * Builds views and legend support for a line overlay. A view is created only for cartesian plot
 * views that are not text cartesian plot views, and null is returned for all others; legend items
 * come from the line annotation legend builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAnnotationDefinition<TOption> : _BaseAnnotationOverlayDefinition<TOption> where TOption : class, GrapeCity.DataVisualization.Options.ILineOverlayOption
    {

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if (!(plotView is ITextCartesianPlotView) && plotView is ICartesianPlotView)
            {
                return new _LineAnnotationCartesianOverlayView<ICartesianPlotView, TOption, _LineAnnotationDefinition<TOption>>(plotView as ICartesianPlotView, this);
            }
            return null;
        }

        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _LineAnnotationOverlayLegendItemsBuilder();
        }
    }
}
