using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// legend gradient option.
    /// </summary>
    public interface ILegendGradientOption : IOption
    {
        /// <summary>
        /// specify whether enable the gradient legend feature.
        /// </summary>
        bool enabled { get; set; }

        /// <summary>
        /// min value for the gradient legend.
        /// </summary>
        double? min { get; set; }

        /// <summary>
        /// max value for the gradient legend.
        /// </summary>
        double? max { get; set; }

        /// <summary>
        /// the lgend unit value. 
        /// </summary>
        double? unit { get; set; }

        /// <summary>
        /// the color value for gradient legend.
        /// </summary>
        List<string> palette { get; set; }
    }
}
