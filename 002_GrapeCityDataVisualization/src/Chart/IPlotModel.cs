/*
 * Read-only model of one plot, giving its data model, its items, point models, name, plot option
 * and overlay models.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotModel : IViewModel, IQueryInterface
    {
        IPlotDataModel data { get; }
        List<object> items { get; }
        List<IPointModel> points { get; }
        string name { get; }
        IPlotOption option { get; }
        List<IOverlayModel> overlays { get; }
    }
}
