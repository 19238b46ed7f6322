/*
 * Declares a layout that returns an IDonutShape for a donut, with a swap flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarDonutDataPointViewLayout : IQueryInterface
    {
        IDonutShape layout(IDonutShape donut, bool swap);
    }
}
