namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents range option that consists of two parts - lower bound and upper bound.
    /// Lower bound and upper bound are paths of a value.
    /// </summary>
    public interface IRangeFieldOption : IOption
    {
        /// <summary>
        /// Lower bound of range, which is a bath of a value.
        /// </summary>
        string lower { get; set; }

        /// <summary>
        /// Upper bound of range, which is a bath of a value.
        /// </summary>
        string upper { get; set; }
    }
}
