/*
 * Coordinate system view that can attach an axis view for an axis option and plot definition,
 * traverse its axis views and render the Cartesian system.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //可能会含非分类坐标系类型
    public interface ITextCategoriesCoordinateSystemView : ICoordinateSystemView, IWithAxisViewTraversal
    {
        IAxisView _attachAxisView(GrapeCity.DataVisualization.Options.IAxisOption axisOption, IPlotDefinition plotDefinition);
        void _renderCartesianSystem(IRender render, IRenderContext context);

    }
}
