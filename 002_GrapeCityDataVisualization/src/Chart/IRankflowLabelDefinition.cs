/*
 * Data label definition for rankflow plots that supplies the rankflow text option for its labels.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRankflowLabelDefinition :
        IDataLabelDefinition,
        IWithPlotDefinition,
        IWithDvConfigOption
    {
        IRankflowPlotConfigTextOption _getRankflowPlotConfigTextOption();
    }
}
