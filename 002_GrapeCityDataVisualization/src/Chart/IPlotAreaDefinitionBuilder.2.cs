/*
 * Builds a plot area definition from the overall definition, the plot area option and the list of
 * plot options, and supports interface queries.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAreaDefinitionBuilder : IQueryInterface
    {
        IPlotAreaDefinition _buildPlotAreaDefinition(IDvDefinition dvDefinition, IPlotAreaOption plotAreaOption, List<IPlotOption> plotOptions);
    }
}
