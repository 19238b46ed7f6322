/*
 * Builds a layout object for a view model owner.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewLayoutBuilder : IQueryInterface
    {
        IQueryInterface buildViewLayout(IViewModel owner);
    }
}
