/*
 * Ellipse annotation overlay: it supplies an ellipse symbol view builder to the shared base and
 * returns a new ellipse legend items builder on each call.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _EllipseAnnotationDefinition : _BaseAnnotationOverlayDefinition<IEllipseOverlayOption>
    {
        public _EllipseAnnotationDefinition(IPlotDefinition plotDefinition, IEllipseOverlayOption option) : base(plotDefinition, option, new _EllipseSymbolViewBuilder())
        {
        }

        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _EllipseOverlayLegendItemsBuilder();
        }
    }
}
