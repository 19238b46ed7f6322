using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents base detail encoding definition.
    /// </summary>
    public class _DetailEncodingDefinition : IDetailEncodingDefinition
    {
        /// <summary>
        /// Sort definition.
        /// </summary>
        public ISortDefinition _sortDefinition { get; private set; }

        /// <summary>
        /// Initializes an instance of the <see cref="_DetailEncodingDefinition"/> class.
        /// </summary>
        /// <param name="sortDefinition">Sort definition.</param>
        public _DetailEncodingDefinition(ISortDefinition sortDefinition)
        {
            _sortDefinition = sortDefinition;
        }
    }
}
