namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base of the data models of plots, series, groups and points.
    /// </summary>
    public interface IDataModel
    {
    }
}
