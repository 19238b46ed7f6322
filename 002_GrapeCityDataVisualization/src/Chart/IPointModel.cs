/*
 * Model of one data point. It gives the point's data model, its item and items, the style,
 * selected style and unselected style options, and the text and tooltip options. It also links to
 * the point's plot, a list of plots, the plot area and the data label models. The selected, hover
 * and additionalKind state can be set, and isVisible reports whether the point shows.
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
        bool selected { get; set; }
        bool hover { get; set; }
        bool isVisible();
    }
}
