using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// option for L50325 HAlign and VAlign properties of data labels.
    /// </summary>
    public interface IGCESSwappedBarAlignmentDataLabelOption : IDataLabelOption
    {

        /// <summary>
        /// horizontal position of data label.
        /// </summary>
        SwapBarHAlign hAlign { get; set; }

        /// <summary>
        /// vertical position of data label.
        /// </summary>
        VAlign vAlign { get; set; }

        /// <summary>
        /// distance between plot element and data label.
        /// string format, e.g  "12px". 
        /// </summary>
        string offset { get; set; }

        /// <summary>
        /// rotate angle of orientation.
        /// </summary>
        Nullable<double> angle { get; set; }

        /// <summary>
        /// shape of text.
        /// </summary>
        Nullable<DataLabelShapeType> shape { get; set; }

        /// <summary>
        /// position of the connect line's end.
        /// </summary>
        IStyleOption connectingLineStyle { get; set; }
    }
}
