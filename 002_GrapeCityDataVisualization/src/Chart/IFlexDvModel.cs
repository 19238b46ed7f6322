/*
 * Dv model that also exposes its control.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFlexDvModel : IDvModel, IViewModel, IModel, IQueryInterface
    {
        IControl control { get; }
    }
}
