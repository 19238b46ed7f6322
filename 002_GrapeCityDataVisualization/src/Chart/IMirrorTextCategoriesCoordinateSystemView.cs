namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A text categories coordinate system whose two halves mirror each other.
    /// </summary>
    public interface IMirrorTextCategoriesCoordinateSystemView : ITextCategoriesCoordinateSystemView
    {
    }
}
