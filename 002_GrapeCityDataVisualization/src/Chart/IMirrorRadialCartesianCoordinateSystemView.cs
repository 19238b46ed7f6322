namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A radial cartesian coordinate system whose two halves mirror each other.
    /// </summary>
    public interface IMirrorRadialCartesianCoordinateSystemView : IRadialCartesianCoordinateSystemView
    {
    }
}
