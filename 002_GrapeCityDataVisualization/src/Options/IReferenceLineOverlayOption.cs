using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// reference line overlay config.
    /// if axis is horizontal axis, x,y will be start point of the line.
    /// if axis is vertical axis, x,y will be end point of the line.
    /// </summary>
    public interface IReferenceLineOverlayOption : IOverlayOption
    {
        /// <summary>
        /// horizontal axis or vertical axis.
        /// </summary>
        AxisType axis { get; set; }

        /// <summary>
        /// style includes: stroke, strokeWidth, strokeOpacity, strokeDasharray.
        /// </summary>
        IStyleOption style { get; set; }

        /// <summary>
        /// way to aggregate values to yield reference line.
        /// </summary>
        System.Nullable<ReferenceLineAggregate> aggregate { get; set; }

        /// <summary>
        /// set it explicitly when aggregate type is 'constant'.
        /// </summary>
        object value { get; set; }

        /// <summary>
        /// label properties.
        /// </summary>
        IOverlayLabelOption label { get; set; }

        /// <summary>
        /// text to display on legend.
        /// </summary>
        string legendText { get; set; }

        /// <summary>
        /// how values are selected in the plot to create the reference line.
        /// </summary>
        DetailLevel detailLevel { get; set; }

        /// <summary>
        /// field of values to display in annotations.
        /// </summary>
        List<string> field { get; set; }

        /// <summary>
        /// keys of values which for detailLevel 'plot'.
        /// </summary>
        List<DataValueType> detailKey { get; set; }

        /// <summary>
        /// configs for some arguments constraints of different aggregate type.
        /// </summary>
        IReferenceLineOverlayArgumentsOption arguments { get; set; }
    }
}
