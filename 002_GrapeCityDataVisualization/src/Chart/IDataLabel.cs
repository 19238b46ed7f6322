/*
 * Declares the options that configure a data label: hyperlink, text, format, style, border,
 * callout, connector, offset, placement, width, wrapping, visibility and scope. Also declares a
 * builder contract that turns a plot definition and config values into a label definition.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelHyperlinkOption
    {
        /// <summary>
        /// Either a fixed string or a function that computes the link from a label's data.
        /// </summary>
        DvValueOrSource2<string, Func<ILabelData2, DvValueCollection>> link { get; }
    }

    public interface IDataLabelOption: IDataLabelHyperlinkOption, ILabelDefaultFormatOption
    {
        double? mixColorFactor { get; }
        ILabelConnectorOption connector { get; }
        ILabelStyleOption style { get; }
        bool? visible { get; }
        string placement { get; }
        IDataLabelBorderOption border { get; }
        IDataLabelBorderOption callout { get; }
        DvValueOrSource2<string, DvValueCollection> text { get; }
        ILabelFormatOption format { get; }
        /// <summary>
        ///     是否隐藏重叠标签
        /// </summary>
        bool? hideOverlap { get; }
        ILabelOffsetOption offset { get; }
        double? maxWidth { get; }
        bool? wordWrap { get; }
        string scope { get; }
    }

    public interface IDataLabelBuilder
    {
        IDataLabelDefinition _buildLabelDefinition(IPlotDefinition plotDefinition, IConfigValuesOption option, double mixColorFactor);
    }
}
