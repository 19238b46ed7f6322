/*
 * Chooses where concatenation goes: start, end, group start, group end, or a custom grouping path.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum ConcatType
    {
        Start = 0,
        End = 1,
        GroupStart = 2,
        GroupEnd = 3,
        Custom = 4,
    }
}
