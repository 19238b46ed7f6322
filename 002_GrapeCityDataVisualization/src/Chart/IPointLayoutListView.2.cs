/*
 * Layout list view for points that adds a data layout step.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointLayoutListView:ILayoutListView
    {
        void _layoutData();
    }
}
