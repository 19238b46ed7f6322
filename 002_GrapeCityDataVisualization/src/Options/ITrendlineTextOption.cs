namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Controls which trendline statistics are shown and where they sit.
    /// </summary>
    public interface ITrendlineTextOption : IOption
    {
        /// display the equation.
        bool equation { get; set; }

        /// display the R-Squared value.
        bool rSquaredValue { get; set; }

        /// the position of the equation.
        AnnotationPosition position { get; set; }

        /// <summary>
        /// Anchor of the text along the trendline, from Start to End.
        /// </summary>
        LinePlacement placement { get; set; }

        ITextStyleOption textStyle { get; set; }

    }
}
