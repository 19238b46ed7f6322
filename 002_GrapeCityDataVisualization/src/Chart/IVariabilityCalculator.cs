/*
 * Computes variability entries from nullable values and reports whether to replace the join value.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IVariabilityCalculator
    {
        List<IVariability> _calculate(List<double?> values);

        bool _replaceJoin();
    }
}
