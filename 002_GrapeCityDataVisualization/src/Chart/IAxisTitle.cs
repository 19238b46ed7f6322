/*
 * Declares an IQueryInterface that returns an axis title model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisTitle : IQueryInterface
    {
        IAxisTitleModel title();
    }
}
