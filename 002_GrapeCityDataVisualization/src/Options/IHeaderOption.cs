namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// header option.
    /// </summary>
    public interface IHeaderOption : IOption
    {
        /// <summary>
        /// the title text to be displayed in header.
        /// </summary>
        string title { get; set; }

        /// <summary>
        /// Specifies the size of an object. 
        /// </summary>
        IValueOption height { get; set; }

        /// <summary>
        /// Specifies the maximum size of an object. 
        /// </summary>
        IValueOption maxHeight { get; set; }

        /// <summary>
        /// The padding style option is used to specify area within the legend between the border-edge and the outer edge of its content area.
        /// </summary>
        IPaddingOption padding { get; set; }

        /// <summary>
        /// the horizontal location of title.
        /// </summary>
        HAlign hAlign { get; set; }

        /// <summary>
        /// specify the vertical alignment of the header contents against the header area.
        /// </summary>
        VAlign vAlign { get; set; }

        /// <summary>
        /// The style of header's background.
        /// </summary>
        IStyleOption style { get; set; }

        /// <summary>
        /// The text style option of header.
        /// </summary>
        ITextStyleOption textStyle { get; set; }


        /// <summary>
        /// SJS legend size setting width.
        /// </summary>
        IValueOption width { get; set; }
    }
}
