namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// hover animation option.
    /// </summary>
    public interface IHoverAnimationOption : IAnimationOption
    {
        /// <summary>
        /// the scale of hover animation.
        /// </summary>
        IValueOption scale { get; set; }
    }
}
