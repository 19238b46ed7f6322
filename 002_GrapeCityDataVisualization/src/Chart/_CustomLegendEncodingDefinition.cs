/*
 * Encoding definition that adds a list of custom legend items to the base label and sort, and
 * passes a default (null) string to the base. The list is stored as given and returned by
 * _getCustomLegendItems as the same reference, so a change to it is seen by every holder.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _CustomLegendEncodingDefinition
    /// </summary>
    public class _CustomLegendEncodingDefinition : _BaseLegendEncodingDefinition, ICustomLegendEncodingDefinition
    {
        /// <summary>
        /// Item order matters, because merge checks compare items by position.
        /// </summary>
        private readonly List<ILegendItemEncodingOption> _legendItems;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="legendItems"></param>
        /// <param name="label"></param>
        /// <param name="sortDefinition"></param>
        public _CustomLegendEncodingDefinition(List<ILegendItemEncodingOption> legendItems, string label, ISortDefinition sortDefinition)
            : base(label, sortDefinition, default(string))
        {
            _legendItems = legendItems;
        }
        /// <summary>
        /// _getCustomLegendItems
        /// </summary>
        /// <returns></returns>
        public List<ILegendItemEncodingOption> _getCustomLegendItems()
        {
            return _legendItems;
        }
    }
}
