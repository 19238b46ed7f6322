/*
 * Supplies a shared builder whose _buildAggregator hands back the single _DefaultAggregator
 * instance, so every caller of this builder shares one aggregator rather than receiving a new one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

        #region IAggregator
        #endregion

    public class _DefaultAggregatorBuilder : IAggregatorBuilder, IQueryInterface
    {
        public static readonly _DefaultAggregatorBuilder _defaultAggregatorBuilder = new _DefaultAggregatorBuilder();

        #region IAggregatorBuilder

        public IAggregator _buildAggregator()
        {
            return _DefaultAggregator._defaultAggregator;
        }

        #endregion

        #region IQueryInterface

        /// <summary>
        /// Answers a name lookup by returning this builder for one matching name and null for any
        /// other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "")
            {
                return this;
            }
            return null;
        }

        #endregion
    }
}
