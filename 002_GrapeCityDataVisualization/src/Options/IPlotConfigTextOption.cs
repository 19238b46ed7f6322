namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents the style option for plot text.
    /// </summary>
    public interface IPlotConfigTextOption : IDataLabelOption
    {
        /// <summary>
        /// text position.
        /// </summary>
        System.Nullable<TextPosition> position { get; set; }

        /// <summary>
        /// how data label is arranged.
        /// </summary>
        Placement placement { get; set; }

        /// <summary>
        /// distance between bar and data label.    5px,2,center,top,0.4cm.
        /// </summary>
        double offset { get; set; }

        /// <summary>
        /// LinePosition.
        /// </summary>
        LinePosition linePosition { get; set; }

        /// <summary>
        /// max width of text.
        /// </summary>
        System.Nullable<double> maxWidth { get; set; }

        /// <summary>
        /// the anti-clockwise  angle between text and horizontal-axis. range: [0, 360]    90deg,0.9rad,4000grad,0.4turn .
        /// </summary>
        System.Nullable<double> angle { get; set; }

        /// <summary>
        /// position of the connect line's end.
        /// </summary>
        IStyleOption connectingLineStyle { get; set; }
    }
}
