using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Font settings for chart text; a null member leaves that setting unset.
    /// </summary>
    public interface ITextStyleOption : IOption
    {
        /// text color.
        string color { get; set; }

        /// text opacity.
        System.Nullable<double> opacity { get; set; }

        /// text font size.
        string fontSize { get; set; }

        /// text font family.
        string fontFamily { get; set; }

        /// text font weight.
        string fontWeight { get; set; }

        /// font style.
        System.Nullable<GrapeCity.DataVisualization.Chart.FontStyle> fontStyle { get; set; }

        /// <summary>
        /// Decorations here are per-flag booleans, unlike the single-valued TextDecoration enum.
        /// </summary>
        ITextDecorationOption textDecoration { get; set; }

        /// text overflow behavior.
        System.Nullable<TextOverflow> overflow { get; set; }

        /// text writing mode.
        System.Nullable<GrapeCity.DataVisualization.Chart.TextWritingMode> writingMode { get; set; }

        /// The alignment of each line. HAlign.left | HAlign.center | HAlign.right.
        System.Nullable<HAlign> alignment { get; set; }

    }
}
