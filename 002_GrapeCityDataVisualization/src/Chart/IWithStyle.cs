/*
 * Supplies a style computed for a given render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithStyle
    {
        //overlay由于css类会发生自动变化，所以必须带着context获取style
        IStyle _getStyle(IRenderContext context);
    }
}
