/*
 * IReferenceBandDefinition:
 *  - definition of `CartesianReferenceBand` overlay.
 */

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Overlay definition for a cartesian reference band, also a legend overlay definition; its
    /// band options come from _getReferenceBandOverlayOption.
    /// </summary>
    public interface IReferenceBandDefinition:
        IOverlayDefinition,
        IWithPlotDefinition,
        IWithDvConfigOption,
        ILegendOverlayDefinition
    {
        IReferenceBandOverlayOption _getReferenceBandOverlayOption();

    }
}
