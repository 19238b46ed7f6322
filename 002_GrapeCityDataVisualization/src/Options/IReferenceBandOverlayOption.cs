namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// reference band overlay config.
    /// if axis is horizontal axis, start, end will be x and width.
    /// if axis is vertical axis, start, end will be y and height.
    /// </summary>
    public interface IReferenceBandOverlayOption : IOverlayOption
    {
        /// <summary>
        /// horizontal axis or vertical axis.
        /// </summary>
        AxisType axis { get; set; }

        /// <summary>
        /// style includes: fill, fillOpacity, stroke, strokeWidth, strokeOpacity, strokeDasharray.
        /// </summary>
        IStyleOption style { get; set; }

        /// <summary>
        /// start position.must within the range of x axis's minimum and maximum of data's values.
        /// </summary>
        double? start { get; set; }

        /// <summary>
        /// end position. must within the range of x axis's minimum and maximum of data's values.
        /// </summary>
        double? end { get; set; }
    }
}
