namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// legend style option.
    /// </summary>
    public interface ILegendStyleOption : IStyleOption
    {
        /// <summary>
        /// Specify the color of the icon.
        /// </summary>
        IColorOption iconColor { get; set; }
    }
}
