/*
 * Sizes and places axis tick labels as a separate policy. It answers size queries for the largest
 * label or for one label, runs a measure pass against a suggested size, and runs a layout pass
 * into a rectangle. Every method receives the axis, the label list or label, the axis label layout
 * policy and the render.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    //考虑到LineAxis类型的Direction问题，得把标签的局部布局单独分离出来，由专门的策略控制。
    public interface ITickLabelLayoutPolicy
    {
        //计算最大的单个标签的大小,用于Layout阶段坐标轴通过日历换行或者局部换行方式获取单行标签高或者宽的最大值。
        ISize _calculateMaxLabelSize(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);

        //计算指定单个标签的大小。
        ISize _calculateLabelSize(IAxisView axis, IAxisTickLabelView label, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);

        /// <summary>
        /// Measure pass over the whole label list, bounded by the suggested size.
        /// </summary>
        ISize _measure(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);

        /// <summary>
        /// Layout pass that takes the final rectangle and a render context rather than a suggested
        /// size, and returns nothing.
        /// </summary>
        void _layout(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, IRectangle rectangle, IRenderContext context);
    }
}
