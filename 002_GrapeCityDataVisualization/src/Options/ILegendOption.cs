namespace GrapeCity.DataVisualization.Options
{
    /// <summary> 
    /// legend.
    /// </summary>
    public interface ILegendOption : IOption, ILegendsOption
    {
        /// <summary>
        /// legend type
        /// </summary>
        LegendType? type { get; set; }

        /// <summary>
        /// The layout of legend that is displayed regardless of its location.
        /// </summary>
        GrapeCity.DataVisualization.Chart.Orientation? orientation { get; set; }

        /// <summary>
        /// The title of the legend.
        /// </summary>
        string title { get; set; }

        /// <summary>
        /// The style of the legend.
        /// - if orientation is vertical, specify the position of the title of the legend relative to the legend entries.
        /// - if orientation is horizontal, specify the position of the title of the legend relative to the legend entries.
        /// - if orientation is 'horizontalSingleContinuous', specify the position of the title of the legend relative to the color bar.
        /// </summary>
        Position? titlePosition { get; set; }

        /// <summary>
        /// Specify the legend style option. 
        /// </summary>
        ILegendStyleOption style { get; set; }

        /// <summary>
        /// Specify the legend item text style if orientation is vertical or horizontal, or 'horizontalMultipleContinuous'.
        /// Specify the range text style if orientation is 'horizontalSingleContinuous'.
        /// </summary>
        ITextStyleOption textStyle { get; set; }

        /// <summary>
        /// The legend title text style.
        /// </summary>
        ITextStyleOption titleStyle { get; set; }

        /// <summary>
        /// The hover style.
        /// </summary>
        ITextStyleOption hoverStyle { get; set; }

        /// <summary>
        /// Specify the legend ranges array.
        /// </summary>
        System.Collections.Generic.List<ILegendRangeOption> ranges { get; set; }

        /// <summary>
        /// specify the gradient colors.
        /// </summary>
        ILegendGradientOption gradient { get; set; }

        /// <summary>
        /// Specify the padding of area within the legend.
        /// </summary>
        IPaddingOption padding { get; set; }

        /// <summary>
        /// Specify the padding of the legend items.
        /// </summary>
        IPaddingOption itemPadding { get; set; }

        /// <summary>
        /// If set, size of itemPadding along the direction of orientation is fixed by this option ignore actual size of legend item.
        /// </summary>
        IValueOption itemSpace { get; set; }

        /// <summary>
        /// Specify the legend width.
        /// </summary>
        IValueOption width { get; set; }

        /// <summary>
        /// Specify the legend height.
        /// </summary>
        IValueOption height { get; set; }

        /// <summary>
        /// Specify the maximum width of the legend.
        /// </summary>
        IValueOption maxWidth { get; set; }

        /// <summary>
        /// Specify the maximum height of the legend.
        /// </summary>
        IValueOption maxHeight { get; set; }

        /// <summary>
        /// Specify the sort order for legend items.
        /// </summary>
        SortOrder sortOrder { get; set; }

        /// <summary>
        /// Specify the items of legend.
        /// </summary>
        System.Collections.Generic.List<ILegendItemOption> items { get; set; }

        /// <summary>
        /// Specify the legend template.
        /// </summary>
        string template { get; set; }

        /// <summary>
        /// Specify the position of the legend bar that is relative to the parent of the legend.
        /// </summary>
        HAlign? hAlign { get; set; }

        /// <summary>
        /// Specify the position of the legend bar that is relative to the parent of the legend.
        /// </summary>
        VAlign? vAlign { get; set; }

        /// <summary>
        /// Specify the position of legend labels relative to the symbols of legend.
        /// </summary>
        Position? labelPosition { get; set; }

        /// <summary>
        /// Merge legends of other plots into current legend.
        /// </summary>
        System.Collections.Generic.List<IMergeLegendTypeOption> merge { get; set; }  // embeddedLegends

        /// <summary>
        /// The margin area of legend. An oval with a radius of 'margin.side' will be added.
        /// A rectangle with 'itemSpace*0.5' margin area along each side will be added.
        /// </summary>
        IMarginOption margin { get; set; }

        /// <summary>
        /// Configure the plugins part, take effort only if type is set to plugin.
        /// </summary>
        System.Collections.Generic.List<IConfigPluginOption> plugins { get; set; }
    }
}
