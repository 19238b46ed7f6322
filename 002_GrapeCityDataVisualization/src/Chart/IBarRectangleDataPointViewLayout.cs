/*
 * Declares a layout that returns an IRectangle for a rectangle, with a swap flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarRectangleDataPointViewLayout : IQueryInterface
    {
        IRectangle layout(IRectangle rectangle, bool swap);
    }
}
