/*
 * Declares an overlay definition that also carries dv and plot config options and legend overlay
 * members, and returns its annotation overlay option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAnnotationOverlayDefinition : IOverlayDefinition, Options.IWithDvConfigOption, Options.IWithPlotConfigOption, ILegendOverlayDefinition
    {
        Options.IAnnotationOverlayOption _getAnnotationOverlayOption();
    }
}
