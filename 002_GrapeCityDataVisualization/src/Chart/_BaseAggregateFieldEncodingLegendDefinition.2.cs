/*
 * Shared base for legend definitions driven by an aggregated field; it exposes the encoding and
 * decides whether two such legends can be shown as one. Merging requires, in order, the base
 * visual-type test, an aggregate-field legend on the other side, the same aggregate, matching sort
 * definitions (both absent or equal), and equal field definitions. Subclasses add their own tests
 * after calling this override.
 */
#pragma warning disable CS0008
using System;
using System.Runtime.CompilerServices;
using LongType = System.UInt64;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.Mathematical;
    using GrapeCity.DataVisualization.TypeScript;

    public abstract class _BaseAggregateFieldEncodingLegendDefinition<TEncodingDefinition> : _BaseEncodingLegendDefinition<TEncodingDefinition>, IAggregateFieldEncodingLegendDefinition where TEncodingDefinition : IAggregateFieldLegendEncodingDefinition
    {
        public _BaseAggregateFieldEncodingLegendDefinition(IPlotDefinition plotDefinition, LegendType legendType, LegendVisualType legendVisualType, TEncodingDefinition encodingDefinition)
            : base(plotDefinition, legendType, legendVisualType, encodingDefinition)
        {
        }

        public IAggregateFieldLegendEncodingDefinition _getAggregateFieldLegendEncodingDefinition()
        {
            return this._encodingDefinition;
        }

        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!base._canMergeWith(definition))
            {
                return false;
            }

            if (!(definition is IAggregateFieldEncodingLegendDefinition))
            {
                return false;
            }

            IAggregateFieldLegendEncodingDefinition thisEncoding = this._getAggregateFieldLegendEncodingDefinition();
            // The cast cannot fail, because the type test above has already returned for any other
            // kind of definition.
            IAggregateFieldLegendEncodingDefinition thatEncoding = ((IAggregateFieldEncodingLegendDefinition)definition)._getAggregateFieldLegendEncodingDefinition();
            if (thisEncoding._aggregate != thatEncoding._aggregate)
            {
                return false;
            }

            // Exactly one side having a sort definition blocks merging. These two checks also
            // ensure equalsWith below is only reached when both sides have one.
            if (thisEncoding._sortDefinition == default && thatEncoding._sortDefinition != default)
            {
                return false;
            }

            if (thisEncoding._sortDefinition != default && thatEncoding._sortDefinition == default)
            {
                return false;
            }

            if (thisEncoding._sortDefinition != default && thatEncoding._sortDefinition != default && !thisEncoding._sortDefinition.equalsWith(thatEncoding._sortDefinition))
            {
                return false;
            }

            // Last test: legends on different fields never merge, even when aggregate and sort
            // match.
            return thisEncoding._getFieldDefinition().equalsWith(thatEncoding._getFieldDefinition());
        }
    }
}
