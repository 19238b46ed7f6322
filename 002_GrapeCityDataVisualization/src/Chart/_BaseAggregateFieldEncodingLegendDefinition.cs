/*
 * Legend definitions for encodings that aggregate a field build on the shared encoding-legend base
 * and narrow merging. Two legends merge only when the base checks pass and both sides share the
 * same aggregate, sort definition and field definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAggregateFieldEncodingLegendDefinition<TEncodingDefinition> :
        _BaseEncodingLegendDefinition<TEncodingDefinition>,
        IAggregateFieldEncodingLegendDefinition
        where TEncodingDefinition : class, IAggregateFieldLegendEncodingDefinition
    {
        public _BaseAggregateFieldEncodingLegendDefinition(
            IPlotDefinition plotDefinition,
            LegendType legendType,
            _LegendVisualType legendVisualType,
            TEncodingDefinition encodingDefinition) : 
        base(plotDefinition, legendType, legendVisualType, encodingDefinition)
        {

        }

        /// <summary>
        /// Casts the stored encoding definition back to the aggregate-field interface, which the
        /// type constraint guarantees it implements.
        /// </summary>
        public IAggregateFieldLegendEncodingDefinition _getAggregateFieldLegendEncodingDefinition()
        {
            return (IAggregateFieldLegendEncodingDefinition)this._encodingDefinition;
        }

        /// <summary>
        /// Checks run from cheapest to most specific, and any mismatch returns false at once. The
        /// other definition is cast to the aggregate-field interface only after the type check
        /// above, so the cast cannot yield null.
        /// </summary>
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if(!base._canMergeWith(definition))
            {
                return false;
            }
            if(!(definition is IAggregateFieldEncodingLegendDefinition))
            {
                return false;
            }

            var aggregateFielEncodingDefinition = this._getAggregateFieldLegendEncodingDefinition();
            var _definition = (definition as IAggregateFieldEncodingLegendDefinition)._getAggregateFieldLegendEncodingDefinition();

            if(aggregateFielEncodingDefinition._aggregate != _definition._aggregate)
            {
                return false;
            }

            // These two blocks reject a pair where exactly one side has a sort definition. A pair
            // where both sides have none passes on to the field comparison.
            if(aggregateFielEncodingDefinition._sortDefinition is null)
            {
                if(!(_definition._sortDefinition is null))
                {
                    return false;
                }
            }
            if(!(aggregateFielEncodingDefinition._sortDefinition is null))
            {
                if(_definition._sortDefinition is null)
                {
                    return false;
                }
            }

            if(!(aggregateFielEncodingDefinition._sortDefinition is null) && !(_definition._sortDefinition is null))
            {
                if(!(aggregateFielEncodingDefinition._sortDefinition.equalsWith(_definition._sortDefinition)))
                {
                    return false;
                }
            }

            // All earlier checks have passed, so the result rests on field equality alone.
            return aggregateFielEncodingDefinition._getFieldDefinition().equalsWith(_definition._getFieldDefinition());
        }
        
    }
}
