/*
 * Filter condition that nests a list of child conditions.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFilterConditions : IFilterCondition
    {
        List<IFilterCondition> _conditions { get; }
    }
}
