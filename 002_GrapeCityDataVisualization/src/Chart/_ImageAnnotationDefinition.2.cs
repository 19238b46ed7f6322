/*
 * Annotation definition for image overlays: passes an _OverlayImageStyleBuilder to the base as the
 * legend symbol builder and supplies the image legend items builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ImageAnnotationDefinition : _BaseAnnotationOverlayDefinition<Options.IImageOverlayOption>
    {
        public _ImageAnnotationDefinition(IPlotDefinition plotDefinition, Options.IImageOverlayOption option)
            : base(plotDefinition, option, new _OverlayImageStyleBuilder())
        {

        }

        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _ImageOverlayLegendItemsBuilder();
        }
    }
}
