namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A coordinate system laid out along x and y.
    /// </summary>
    public interface IXyCoordinateSystemView : ICoordinateSystemView
    {
    }
}
