/*
 * Model of one plot: its data model, items list, point models, name, plot option and overlay
 * models, all read-only.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotModel : IViewModel, IQueryInterface
    {
        IPlotDataModel data { get; }

        List<object> items { get; }

        List<IPointModel> points { get; }

        string name { get; }

        Options.IPlotOption option { get; }
        List<IOverlayModel> overlays { get; }
    }
}
