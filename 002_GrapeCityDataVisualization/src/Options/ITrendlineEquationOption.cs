/*
 * Extends the trendline text options with equation text, a style, and optional left and top
 * positions.
 */
using System;

namespace GrapeCity.DataVisualization.Options
{
    public interface ITrendlineEquationOption : ITrendlineTextOption
    {
        string equationText { get; set; }

        IStyleOption style { get; set; }

        System.Nullable<double> left { get; set; }

        System.Nullable<double> top { get; set; }

    }
}
