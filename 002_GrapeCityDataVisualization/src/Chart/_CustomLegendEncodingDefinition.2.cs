/*
 * Holds the filtered custom legend items together with the label and sort definition passed to the
 * base. It passes no third base value.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /**
    * @hidden
    * @private
    */
    public class _CustomLegendEncodingDefinition : _BaseLegendEncodingDefinition, ICustomLegendEncodingDefinition
    {
        /// <summary>
        /// Keeps the list passed in, and _getCustomLegendItems returns this same reference.
        /// </summary>
        private readonly List<ILegendItemEncodingOption> _legendItems;

        public _CustomLegendEncodingDefinition(List<ILegendItemEncodingOption> legendItems, string label, ISortDefinition sortDefinition) : base(
           label,
           sortDefinition,
           null)
        {
            this._legendItems = legendItems;
        }

        public List<ILegendItemEncodingOption> _getCustomLegendItems()
        {
            return this._legendItems;
        }
    }
}
