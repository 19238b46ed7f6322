/*
 * Declares a text plot symbol with a shape string, a style, and an optional width and height.
 */
using System;

namespace GrapeCity.DataVisualization.Options
{
    public interface ITextPlotTextSymbolOption : IOption
    {
        string shape { get; set; }

        /// style.
        IStyleOption style { get; set; }

        /// width.
        System.Nullable<double> width { get; set; }

        /// height.
        System.Nullable<double> height { get; set; }

    }
}
