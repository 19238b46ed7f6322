namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// rectangle overlay option.
    /// </summary>
    public interface IRectangleOverlayOption : IAnnotationOverlayOption
    {
        /// <summary>
        /// The width of the rectangle, specified in pixels.
        /// </summary>
        double width { get; set; }
        /// <summary>
        /// The height of the rectangle, specified in pixels.
        /// </summary>
        double height { get; set; }

        /// <summary>
        /// the angle of the rectangle rotate.if it is 0,the axis attached will be consistent with the side.
        /// </summary>
        double? angle { get; set; }
    }
}
