namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// data label for pie option.
    /// </summary>
    public interface IRoundLayoutDataLabelForPieOption : IDataLabelOption
    {
        /// <summary>
        /// options for connecting line.
        /// </summary>
        IRoundLayoutDataLabelForPieConnectingLineOption connectingLineStyle { get; set; }

        /// <summary>
        /// whether to hide the overlapped data label.
        /// </summary>
        bool hideOverlap { get; set; }

        /// <summary>
        /// shape option.
        /// </summary>
        IRoundLayoutDataLabelForPieShapeOption shape { get; set; }

        /// <summary>
        /// the distance between the data label and the connecting line.
        /// </summary>
        double distanceToConnectingLine { get; set; }
    }
}
