/*
 * Model of one point. It gives the point's data, item, point style and selection style options,
 * and its label and tooltip options. It also links to its plot, plots, plot area and data label.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointModel : IViewModel, IQueryInterface
    {
        IPointDataModel data { get; }
        Dictionary<string, DataValueType> item { get; }
        List<object> items { get; }
        IDataPointStyleOption style { get; }
        ISelectionStyleOption selectedStyle { get; }
        ISelectionStyleOption unselectedStyle { get; }
        IDataLabelOption text { get; }
        IPlotConfigTooltipOption tooltip { get; }

        IPlotModel plot { get; }
        List<IPlotModel> plots { get; }
        IPlotAreaModel plotArea { get; }
        IDataLabelModel dataLabel { get; }
        string additionalKind { get; set; }
        /// <summary>
        /// selected, hover and additionalKind are the only settable members, so callers can change
        /// interaction state but not the point's data or styling.
        /// </summary>
        bool selected { get; set; }
        bool hover { get; set; }
        bool isVisible();
    }
}
