/*
 * Pairs a nullable unit value with an optional date mode.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IAxisUnitOption : IOption
    {
        double? value { get; set; }
        DateMode? dateMode { get; set; }
    }
}
