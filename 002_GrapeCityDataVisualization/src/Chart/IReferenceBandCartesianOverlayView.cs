/*
 * Cartesian overlay view for a reference band that supplies its option, its start and end values
 * and its fill color.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceBandCartesianOverlayView: ICartesianOverlayView
    {
        IReferenceBandOverlayOption _getReferenceBandOverlayOption();

        double _start();

        double _end();

        IColor _fillColor();
    }
}
