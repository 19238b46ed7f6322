/*
 * Cartesian overlay view for a reference band, exposing its definition, its start and end values
 * and its fill color.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceBandCartesianOverlayView :
        ICartesianOverlayView,
        IView, IQueryInterface, IIdentityView,
        IViewModel
    {
        IReferenceBandDefinition _referenceBandOverlayDefinition();

        double _start();
        double _end();
        IColor _fillColor();
    }
}
