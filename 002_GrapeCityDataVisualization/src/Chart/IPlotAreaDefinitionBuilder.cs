/*
 * Builds a plot area definition from three inputs: a dv definition, a plot area option and a list
 * of plot options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAreaDefinitionBuilder : IQueryInterface
    {
        IPlotAreaDefinition _buildPlotAreaDefinition(
            IDvDefinition dvDefinition,
            IPlotAreaOption plotAreaOption,
            List<IPlotOption> plotOptions);
    }
}
