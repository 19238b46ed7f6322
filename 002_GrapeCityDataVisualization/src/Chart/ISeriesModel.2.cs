/*
 * Model of a series. It holds the raw items, the point models and a separate list of visible point
 * models, a style, and settable color, selected and hover state.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesModel:IViewModel, IModel, IQueryInterface
    {
        List<object> items { get; }
        List<IPointModel> points { get; }
        List<IPointModel> visiblePoints { get; }
        GrapeCity.DataVisualization.Options.IDataPointStyleOption style { get; }
        IColor color { get; set; }
        bool selected { get; set; }
        bool hover { get; set; }
    }
}
