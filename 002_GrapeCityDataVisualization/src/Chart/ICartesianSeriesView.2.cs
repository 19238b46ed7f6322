namespace GrapeCity.DataVisualization.Chart
{
    public partial interface ICartesianSeriesView:ISeriesView { }
}
