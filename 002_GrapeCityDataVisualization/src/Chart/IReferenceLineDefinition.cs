/*
 * IReferenceLineDefinition:
 *  - definition of CartesianReferenceLine overlay.
 */

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Overlay definition for a cartesian reference line, also a legend overlay definition;
    /// _getReferenceLineOverlayOption returns its line options.
    /// </summary>
    public interface IReferenceLineDefinition:
        IOverlayDefinition,
        IWithPlotDefinition,
        IWithDvConfigOption,
        ILegendOverlayDefinition
    {
        IReferenceLineOverlayOption _getReferenceLineOverlayOption();

    }
}
