/*
 * Extends the annotation overlay option with a nullable width and angle, a text style and the text
 * itself.
 */
using System;

namespace GrapeCity.DataVisualization.Options
{
    public interface ITextOverlayOption : IAnnotationOverlayOption
    {
        System.Nullable<double> width { get; set; }

        System.Nullable<double> angle { get; set; }

        ITextStyleOption textStyle { get; set; }

        string text { get; set; }

    }
}
