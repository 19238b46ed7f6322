/*
 * Lists the axis modes cartesian, radial and polygonal, with Cartesian as 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum AxisMode
    {
        Cartesian, //'cartesian',
        Radial, //'radial',
        Polygonal, //'polygonal'
    }
}
