/*
 * Data label model with read-only text and a settable visibility flag.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelModel : IViewModel, IModel, IQueryInterface
    {
        string text { get; }

        bool visible { get; set; }
    }
}
