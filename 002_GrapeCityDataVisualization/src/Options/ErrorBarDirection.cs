/*
 * Chooses which side of a value error bars extend to: both, plus only or minus only.
 */
namespace GrapeCity.DataVisualization.Options
{

    public enum ErrorBarDirection
    {
        Both = 0,
        Plus = 1,
        Minus = 2,
    }
}
