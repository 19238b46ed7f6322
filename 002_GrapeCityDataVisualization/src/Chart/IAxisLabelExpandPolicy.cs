/*
 * Declares a policy that yields an IRectangle for a line axis view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLabelExpandPolicy : IQueryInterface
    {
        IRectangle _expand(ILineAxisView axisView);
    }
}
