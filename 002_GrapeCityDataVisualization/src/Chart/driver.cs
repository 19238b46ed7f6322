/*
 * Declares an aggregator that applies a chosen aggregate to items read through a data value
 * binding, and a single aggregate that computes one data value from items and a binding.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAggregator
    {
        Options.DataValueType _aggregate(Options.Aggregate aggregate, List<object> items, IBinding<Options.DataValueType> binding);
    }

    public interface IAggregate
    {
        Options.DataValueType _aggregate(List<object> items, IBinding<Options.DataValueType> binding);
    }
}
