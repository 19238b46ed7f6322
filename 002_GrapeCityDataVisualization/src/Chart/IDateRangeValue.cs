/*
 * Date range value with lower and upper Date bounds; its value property is typed as
 * IDateRangeValue itself.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDateRangeValue : IValue, IQueryInterface
    {
        IDateRangeValue value { get; }
        Date lower { get; }
        Date upper { get; }
    }
}
