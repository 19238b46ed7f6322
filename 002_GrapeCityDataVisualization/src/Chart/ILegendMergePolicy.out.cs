// Copies kept out of the build, moved unchanged from ILegendMergePolicy.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public interface ILegendMergePolicyBuilder : IQueryInterface
    {
        ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends);
    }
}
