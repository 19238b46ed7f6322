namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// overlay label option.
    /// </summary>
    public interface IOverlayLabelOption : IOption
    {
        /// <summary>
        /// label's text. you can use '{value}' to specify reference line's value.
        /// </summary>
        string text { get; set; }
        /// <summary>
        /// display label or not.
        /// </summary>
        bool display { get; set; }
        /// <summary>
        /// position of the label.
        /// </summary>
        OverlayLabelPosition position { get; set; }
        /// <summary>
        /// the text style.
        /// </summary>
        ITextStyleOption textStyle { get; set; }
        /// <summary>
        /// the background style.
        /// </summary>
        IStyleOption style { get; set; }
    }
}
