/*
 * Declares a Cartesian group view whose series views are area series views and which hands out its
 * IBaseLine.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAreaCartesianGroupView : ICartesianGroupView,
        IWithSeriesViews<IAreaCartesianSeriesView>
    {
        IBaseLine _getBaseLine();
    }
}
