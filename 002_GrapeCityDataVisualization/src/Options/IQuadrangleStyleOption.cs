namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents style option collection, use for UI and LIVE Designer.
    /// </summary>
    public interface IQuadrangleStyleOption : IStyleOption
    {
        /// <summary>
        /// Left border stroke style option.
        /// </summary>
        IStyleOption leftBorder { get; set; }

        /// <summary>
        /// Top border stroke style option.
        /// </summary>
        IStyleOption topBorder { get; set; }

        /// <summary>
        /// Right border stroke style option.
        /// </summary>
        IStyleOption rightBorder { get; set; }

        /// <summary>
        /// Bottom border stroke style option.
        /// </summary>
        IStyleOption bottomBorder { get; set; }
    }
}
