/*
 * Traverse context with a settable flag for whether something was contained.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IContainTraverseContext:ITraverseContext
    {
        bool _contained { get; set; }
    }
}
