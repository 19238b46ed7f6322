/*
 * Legend definition for an aggregate bin field encoding. It is always itemized and always builds a
 * range-based data model. It merges only with other bin-field legend definitions that also pass
 * every aggregate-field check.
 */
#pragma warning disable CS0008
using System;
using System.Runtime.CompilerServices;
using LongType = System.UInt64;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _AggregateBinFieldEncodingLegendDefinition : _BaseAggregateFieldEncodingLegendDefinition<IAggregateBinFieldLegendEncodingDefinition>, IAggregateBinFieldEncodingLegendDefinition
    {
        public _AggregateBinFieldEncodingLegendDefinition(IPlotDefinition plotDefinition, LegendType legendType, IAggregateBinFieldLegendEncodingDefinition encodingDefinition)
            : base(plotDefinition, legendType, _LegendVisualType.Itemized, encodingDefinition)
        {
        }

        public IAggregateBinFieldLegendEncodingDefinition _getAggregateBinFieldLegendEncodingDefinition()
        {
            return this._encodingDefinition;
        }

        public override ILegendDataModel _createDataModel()
        {
            // Bin encodings get range items whether or not the legend option sets ranges, unlike
            // the number-field variant.
            return new _RangeDataPointItemizedLegendDataModel(this);
        }

        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!base._canMergeWith(definition))
            {
                return false;
            }

            // The base checks have already matched visual type, aggregate, sort and field; this
            // also requires a bin encoding on the other side, so a number-field legend on the same
            // field stays separate.
            if (!(definition is IAggregateBinFieldEncodingLegendDefinition))
            {
                return false;
            }

            return true;
        }
    }
}
