/*
 * Represents a colour legend built from an explicit list of custom legend items. It exposes its
 * encoding definition and creates an itemized data model over custom values. Its merge test
 * decides whether two legends can be treated as one. To merge, both must pass the base check,
 * belong to the same plot definition and be custom encoding legends. Their sorts must both be
 * present and equal, or both be absent. They must also list the same number of items, with equal
 * title and rule type at each position.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _CustomEncodingLegendDefinition
    /// </summary>
    public class _CustomEncodingLegendDefinition : _BaseEncodingLegendDefinition<ICustomLegendEncodingDefinition>, ICustomEncodingLegendDefinition
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plotDefinition"></param>
        /// <param name="encodingDefinition"></param>
        public _CustomEncodingLegendDefinition(IPlotDefinition plotDefinition, ICustomLegendEncodingDefinition encodingDefinition)
            : base(plotDefinition, GrapeCity.DataVisualization.Options.LegendType.Color, _LegendVisualType.Itemized, encodingDefinition)
        { }
        /// <summary>
        /// _getCustomLegendEncodingDefinition
        /// </summary>
        /// <returns></returns>
        public ICustomLegendEncodingDefinition _getCustomLegendEncodingDefinition()
        {
            // Returns the encoding definition passed to the constructor, as the base class stores
            // it.
            return this._encodingDefinition;
        }

        /// <summary>
        /// _createDataModel
        /// </summary>
        /// <returns></returns>
        public override ILegendDataModel _createDataModel()
        {
            return new _CustomValueDataPointItemizedLegendDataModel(this);
        }

        /// <summary>
        /// _canMergeWith
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!base._canMergeWith(definition))
            {
                return false;
            }

            // Reference comparison: legends from different plot definitions never merge, even when
            // their items match.
            if (_owner != definition._getPlotDefinition())
            {
                return false;
            }

            // After this check the cast below cannot yield null.
            if (!(definition is ICustomEncodingLegendDefinition))
            {
                return false;
            }

            var encodingDefinition = _getCustomLegendEncodingDefinition();
            var otherEncodingDefinition = (definition as ICustomEncodingLegendDefinition)._getCustomLegendEncodingDefinition();

            // Sort presence must match, so a sorted legend never merges with an unsorted one.
            if (encodingDefinition._sortDefinition == null && otherEncodingDefinition._sortDefinition != null)
            {
                return false;
            }

            if (encodingDefinition._sortDefinition != null && otherEncodingDefinition._sortDefinition == null)
            {
                return false;
            }

            // When both sides have a sort, equality is decided by equalsWith.
            if (encodingDefinition._sortDefinition != null && otherEncodingDefinition._sortDefinition != null && !encodingDefinition._sortDefinition.equalsWith(otherEncodingDefinition._sortDefinition))
            {
                return false;
            }

            // Counts are compared first, so the indexed loop below stays within both lists.
            if (encodingDefinition._getCustomLegendItems().Count != otherEncodingDefinition._getCustomLegendItems().Count)
            {
                return false;
            }

            var result = true;
            // Items are compared by position, so the same items in another order do not merge;
            // e.g. titles A, B against B, A fail at index 0.
            for (int i = 0; i < encodingDefinition._getCustomLegendItems().Count; i++)
            {
                if (encodingDefinition._getCustomLegendItems()[i].title != otherEncodingDefinition._getCustomLegendItems()[i].title
                    || encodingDefinition._getCustomLegendItems()[i].ruleType != otherEncodingDefinition._getCustomLegendItems()[i].ruleType)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
    }
}
