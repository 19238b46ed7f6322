/*
 * Scrollable plot list view that also renders a Cartesian system with a render and a render
 * context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //包含4类坐标系
    public interface ITextCategoriesPlotListView : IPlotListView, IScrollableView
    {
        #region ICoordinateSystem

        void _renderCartesianSystem(IRender render, IRenderContext context);

        #endregion
    }
}
