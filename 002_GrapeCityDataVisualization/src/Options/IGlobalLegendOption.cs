namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// global legend option.
    /// </summary>
    public interface IGlobalLegendOption : IOption, ILegendsOption
    {
        /// <summary>
        /// The margin area of legend. An oval with a radius of 'margin.side' will be added.
        /// A rectangle with 'itemSpace*0.5' margin area along each side will be added.
        /// </summary>
        IMarginOption margin { get; set; }

        /// <summary>
        /// Specify the direction of each legend item.
        /// </summary>
        GrapeCity.DataVisualization.Chart.Orientation? orientation { get; set; }

        /// <summary>
        /// Specify the relative position between legend title and legend items.
        /// </summary>
        Position? titlePosition { get; set; }

        /// <summary>
        /// Specify whether to break the text into multiple lines in the legend.
        /// </summary>
        bool? wrapping { get; set; }

        /// <summary>
        /// Specify the legend style option. 
        /// </summary>
        ILegendStyleOption style { get; set; }

        /// <summary>
        /// Specify the legend items text style.
        /// </summary>
        ITextStyleOption textStyle { get; set; }

        /// <summary>
        /// Specify the legend title text style.
        /// </summary>
        ITextStyleOption titleStyle { get; set; }

        /// <summary>
        /// Specify the hover style.
        /// </summary>
        ITextStyleOption hoverStyle { get; set; }

        /// <summary>
        /// Specify the padding of area within the legend item.
        /// </summary>
        IPaddingOption padding { get; set; }

        /// <summary>
        /// Specify the gap between adjacent legend item.
        /// </summary>
        IPaddingOption itemPadding { get; set; }

        /// <summary>
        /// if set, size of itemPadding along the direction of orientation is fixed by this option ignore actual size of legend item.
        /// </summary>
        IValueOption itemSpace { get; set; }

        /// <summary>
        /// Specify the relative position between legend symbol and legend item text.
        /// </summary>
        Position? labelPosition { get; set; }
    }
}
