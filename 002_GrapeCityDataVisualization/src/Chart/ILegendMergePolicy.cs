/*
 * Merges a list of legend data models into a list, using an option pick policy.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendMergePolicy : IQueryInterface
    {
        List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy);
    }
}
