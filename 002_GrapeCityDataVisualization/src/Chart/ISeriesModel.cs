/*
 * View model for one series: its source items, its point models and its visible point models, plus
 * style, color and settable selected and hover flags.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISeriesModel:IViewModel
    {
        List<object> items { get; }
        List<IPointModel> points { get; }
        List<IPointModel> visiblePoints { get; }
        IDataPointStyleOption style { get; }
        IColor color { get; set; }
        bool selected { get; set; }
        bool hover { get; set; }
    }
}
