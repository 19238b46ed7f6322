/*
 * Declares text plot settings: a format string, a category style and four spacing values that
 * cannot be null.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface ITextPlotConfigOption : IOption
    {
        string format { get; set; }

        ITextStyleOption categoryStyle { get; set; }

        double symbolSpace { get; set; }

        double seriesSpace { get; set; }

        double categorySpace { get; set; }

        double dimensionSpace { get; set; }

    }
}
