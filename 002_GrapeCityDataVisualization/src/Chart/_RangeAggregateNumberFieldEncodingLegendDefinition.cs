/*
 * Size legend for an aggregated number field. It fixes the legend type to size and the visual type
 * to itemized, and it always shows range items.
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

    public class _RangeAggregateNumberFieldEncodingLegendDefinition : _AggregateNumberFieldEncodingLegendDefinition, IRangeAggregateNumberFieldEncodingLegendDefinition
    {
        public _RangeAggregateNumberFieldEncodingLegendDefinition(IPlotDefinition plotDefinition, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition)
            : base(plotDefinition, LegendType.Size, _LegendVisualType.Itemized, encodingDefinition)
        {
        }

        public override ILegendDataModel _createDataModel()
        {
            return new _RangeDataPointItemizedLegendDataModel(this);
        }

        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!base._canMergeWith(definition))
            {
                return false;
            }

            // On top of the aggregate-field tests, the other legend must also be a size legend, so
            // a color legend on the same field with the same settings stays separate.
            if (definition._legendType != LegendType.Size)
            {
                return false;
            }

            return true;
        }
    }
}
