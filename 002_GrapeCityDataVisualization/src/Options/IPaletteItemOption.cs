namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// palette's item.
    /// </summary>
    public interface IPaletteItemOption : IOption
    {
        /// <summary>
        /// Specifies the type to identify whether the color needs to be processed via legend encoding.
        /// </summary>
        PaletteItemType type { get; set; }
        /// <summary>
        /// Represents a color value.
        /// </summary>
        IColorOption color { get; set; }
        /// <summary>
        /// Represents a data value. 
        /// It can be string, number, datetime and 'null'. 
        /// </summary>
        DataValueType data { get; set; }
    }
}
