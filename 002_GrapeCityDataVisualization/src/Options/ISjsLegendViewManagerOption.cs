using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// sjs legend options.
    /// </summary>
    public interface ISjsLegendViewManagerOption : IOption
    {
        /// <summary>
        /// whether or not show legend which is sume of invisible empty area of legend and chart without overlapping chart.
        /// </summary>
        bool showLegendWithoutOverlappingChart { get;set; }

        /// <summary>
        /// excel specific positon info.
        /// </summary>
        Nullable<SjsLegendPosition> excelPosition { get; set; }

        /// <summary>
        /// sjs legend symbol size option.
        /// </summary>
        ISjsLegendSymbolSizeOption symbolSize { get; set; }

    }
}
