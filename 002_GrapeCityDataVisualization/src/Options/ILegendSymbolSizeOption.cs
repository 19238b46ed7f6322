using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// legend symbol size option.
    /// if width is specified but height is not, height will be equal to width to draw a square.
    /// otherwise height will be '15px'. 
    /// if both width and height is not specified, the width and height will be '15x15'.
    /// </summary>
    public interface ILegendSymbolSizeOption : IOption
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
