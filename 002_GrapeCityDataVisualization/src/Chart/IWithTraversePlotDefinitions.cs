/*
 * Visits each contained plot definition with a callback.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //这个接口用来表示，这个定义类是复合定义类，可以向下遍历。
    public interface IWithTraversePlotDefinitions
    {
        void _traversePlotDefinitions(ITraverseDefinitionCallBack<IPlotDefinition> callback);
    }
}
