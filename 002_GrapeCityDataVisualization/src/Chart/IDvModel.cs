/*
 * Read-only view model of a whole Dv: its config option, header and footer models, and list of
 * plot area models.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDvModel : IViewModel, IModel, IQueryInterface
    {
        IConfigOption option { get; }
        IHeaderFooterModel header { get; }
        IHeaderFooterModel footer { get; }
        List<IPlotAreaModel> plotAreas { get; }
    }
}
