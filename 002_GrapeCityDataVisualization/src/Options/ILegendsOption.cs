namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// get the merged legends properties from the plotarea.
    /// </summary>
    public interface ILegendsOption
    {
        /// <summary>
        /// the padding for the legends of plot area.
        /// </summary>
        IPaddingOption groupPadding { get; set; }

        /// <summary>
        /// the position for legend in plot area.
        /// </summary>
        LegendPosition? position { get; set; }

        /// <summary>
        /// the horizontalAlign for legend of plot area.
        /// </summary>
        HAlign? groupHAlign { get; set; }

        /// <summary>
        /// the vertical align for  legend of plot area.
        /// </summary>
        VAlign? groupVAlign { get; set; }

        /// <summary>
        /// the X-axis value for legend of plot area.
        /// </summary>
        System.Nullable<double> left { get; set; }

        /// <summary>
        /// the y-axis value for legend of plot area.
        /// </summary>
        System.Nullable<double> top { get; set; }

        /// <summary>
        /// the orientation for legend of plot area.
        /// </summary>
        GrapeCity.DataVisualization.Chart.Orientation? groupOrientation { get; set; }
    }
}
