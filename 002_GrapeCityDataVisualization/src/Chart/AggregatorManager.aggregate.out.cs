// Copies kept out of the build, moved unchanged from AggregatorManager.aggregate.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Registry of aggregator builders: a builder is taken from any plugin that implements
    /// IAggregatorBuilder, and _getAggregator returns the aggregator of the first builder that can
    /// build one. A shared default instance holds only the default builder.
    /// </summary>
    public class _BuildInAggregatorBuilderCollections : _BuildInObjectCollection<IAggregatorBuilder>
    {
        private static _BuildInAggregatorBuilderCollections _defaultCollections;

        public const string _pluginType = "Aggregator";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls cannot both
        /// create the default. The first call builds it with a one-item list and an empty type, and
        /// every later call returns that same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInAggregatorBuilderCollections _defaultBuildInAggregatorBuilders()
        {
            if (_defaultCollections == null)
            {
                _defaultCollections = new _BuildInAggregatorBuilderCollections(
                    new List<IAggregatorBuilder>() { _DefaultAggregatorBuilder._defaultAggregatorBuilder },
                    "");
            }
            return _defaultCollections;
        }

        public _BuildInAggregatorBuilderCollections(List<IAggregatorBuilder> objects, string type)
            : base(objects, type)
        {
        }

        /// <summary>
        /// Any plugin that is not an IAggregatorBuilder is converted to null.
        /// </summary>
        protected override IAggregatorBuilder _convert(IPlugin plugin)
        {
            if (plugin is IAggregatorBuilder)
            {
                return plugin as IAggregatorBuilder;
            }
            return null;
        }

        /// <summary>
        /// Walks the entries from _objects in their order and stops at the first builder whose
        /// _buildAggregator gives a non-null result. It returns null when there are no entries or
        /// every builder returns null.
        /// </summary>
        public IAggregator _getAggregator(PluginCollection pluginCollection = null)
        {
            foreach (var info in _objects(null, pluginCollection))
            {
                var aggregator = info.item._buildAggregator();
                if (aggregator != null)
                {
                    return aggregator;
                }
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _DefaultAggregator : IAggregator
    {
        /// <summary>
        /// Shared stateless instance.
        /// </summary>
        public static readonly _DefaultAggregator _defaultAggregator = new _DefaultAggregator();

        #region IAggregator

        /// <summary>
        /// Only Sum and Average get the two pre-checks; every other aggregate goes straight to the
        /// function lookup. Each item is read through the binding when one is given, and the item
        /// itself is used otherwise. An empty list leaves allNull true, so Sum or Average of no
        /// items returns null without calling any aggregate function.
        /// </summary>
        public DataValueType _aggregate(Aggregate aggregate, List<object> items, IBinding<DataValueType> binding = null)
        {
            if (aggregate == Aggregate.Sum || aggregate == Aggregate.Average)
            {
                var allNull = true;
                foreach (var item in items)
                {
                    if ((binding == null ? item : binding._getValue(item)) != null)
                    {
                        allNull = false;
                        break;
                    }
                }
                if (allNull)
                {
                    return null;
                }

                // The second pass stops at the first value that fails the NaN test. If none fail,
                // the constant result below is returned instead of calling the aggregate function.
                var allNaN = true;
                foreach (var item in items)
                {
                    var value = binding == null ? item : binding._getValue(item);
                    if (value == null || Functions.TypeOf(value) != "" || !Functions.isNaN(value))
                    {
                        allNaN = false;
                        break;
                    }
                }
                if (allNaN)
                {
                    return 2;
                }
            }

            // The function comes from the default registry. An aggregate that has no registered
            // function raises AssertError with UnsupportedAggregate and the aggregate as its
            // argument.
            var aggregateFunction = _AggregateFunctions._defaultAggregateFunctions._getAggregateFunction(aggregate);
            if (aggregateFunction != null)
            {
                return aggregateFunction._aggregate(items, binding);
            }
            throw new AssertError(ErrorCode.UnsupportedAggregate, new object[] { aggregate });
        }

        #endregion
    }
}
