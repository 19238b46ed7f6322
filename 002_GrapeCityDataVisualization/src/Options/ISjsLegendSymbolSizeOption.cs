using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// sjs legend symbol size option.
    /// </summary>
    public interface ISjsLegendSymbolSizeOption : IOption
    {
        /// <summary>
        /// width of symbol in the legend.
        /// </summary>
        Nullable<double> width { get; set; }


        /// <summary>
        /// height of symbol in the legend.
        /// </summary>
        Nullable<double> height { get; set; }
    }
}
