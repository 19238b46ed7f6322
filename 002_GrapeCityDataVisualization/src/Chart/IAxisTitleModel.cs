/*
 * Declares a title model with a settable hover flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisTitleModel : IViewModel, IModel, IQueryInterface
    {
        bool hover { get; set; }
    }
}
