/*
 * Equatable sort definition that states whether the order is ascending.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISortDefinition : IEquatable<ISortDefinition>
    {
        bool _isAscending { get; }
    }
}
