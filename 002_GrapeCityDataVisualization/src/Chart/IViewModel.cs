/*
 * Model with an element type and a read-only parent view model, so code can reach the enclosing
 * model.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewModel : IModel
    {
        //元素类型,说明它属于chart？ tickModel? axisLabel? chartElement
        // parent:用于调用JS_PATH的时候，对context对象进行计算
        ElementType type { get; }

        IViewModel parent { get; }
    }
}
