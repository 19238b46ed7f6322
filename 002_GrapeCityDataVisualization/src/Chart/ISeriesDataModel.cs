/*
 * Base series data model that exposes its points, its owning plot and a filtered flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public interface ISeriesDataModel : IDataModel
    {
        List<IPointDataModel> _points();

        IPlotDataModel _plot();

        bool _filtered { get; set; }
    }
}
