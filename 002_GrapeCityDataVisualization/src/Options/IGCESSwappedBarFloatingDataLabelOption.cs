namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// option for L50325 HAlign and VAlign properties of data labels.
    /// </summary>
    public interface IGCESSwappedBarFloatingDataLabelOption : IDataLabelOption
    {
        /// <summary>
        /// the minimum distance between the border of the plot element and data label.
        /// </summary>
        double minPaddingInside { get; set; }

        /// <summary>
        /// distance between logical anchor and  text.
        /// </summary>
        double paddingOutside { get; set; }

        /// <summary>
        /// position of the connect line's end.
        /// </summary>
        IStyleOption connectingLineStyle { get; set; }
    }
}
