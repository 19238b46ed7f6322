using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    // IInnerPlotAreaLayouting 主要用来进行绘图区域的布局
    public interface IInnerPlotAreaLayouting : IQueryInterface
    {
        // 布局的接口
        void layouting(IRectangle innerPlotRectangle, IPlotAreaModel plotArea);
    }
}
