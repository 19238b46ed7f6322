using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents plot area.
    /// </summary>
    public interface IPlotAreaOption : IOption
    {
        /// <summary>
        /// row number of plot area when adding and removing plot area.
        /// </summary>
        int? row { get; set; }
        /// <summary>
        /// column number of plot area when adding and removing plot area.
        /// </summary>
        int? column { get; set; }
        /// <summary>
        /// the collection of axis in plot area.
        /// </summary>
        List<IAxisOption> axes { get; set; }
        /// <summary>
        /// the legend of plot area.
        /// </summary>
        IGlobalLegendOption legend { get; set; }
        /// <summary>
        /// the collection of legend of plot area.
        /// </summary>
        List<ILegendOption> legends { get; set; }
        /// <summary>
        /// the style of plot area.
        /// </summary>
        IStyleOption plotAreaStyle { get; set; }
        /// <summary>
        /// the style of inner plot area.
        /// </summary>
        IStyleOption innerPlotAreaStyle { get; set; }
        /// <summary>
        /// the padding of inner plot area.
        /// </summary>
        IPaddingOption padding { get; set; }
        /// <summary>
        /// the style of plot area.
        /// for: radial cartesian plot.
        /// </summary>
        IStyleOption style { get; set; }
        /// <summary>
        /// the text style of plot area.
        /// for: radial cartesian plot.
        /// </summary>
        ITextStyleOption textStyle { get; set; }
        /// <summary>
        /// collection of plugin to plot area.
        /// </summary>
        List<IConfigPluginOption> plugins { get; set; }
        /// <summary>
        /// the padding of plot area.
        /// </summary>
        IMarginOption plotsMargin { get; set; }
        /// <summary>
        /// the min size of plot area.(minWidth, minHeight) used for layout.
        /// </summary>
        ISizeOption innerMinSize { get; set; }
    }
}
