/*
 * Plugin arguments that give intervals for major ticks, minor ticks and axis labels.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IExcelIntervalHiddenAxisPluginOption : IOption
    {
        double majorTickInterval { get; set; }
        double minorTickInterval { get; set; }
        double labelInterval { get; set; }
    }
}
