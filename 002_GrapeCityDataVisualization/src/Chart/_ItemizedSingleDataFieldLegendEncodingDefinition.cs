/*
 * Itemized legend for a single aggregated data field; it uses neither gradients nor ranges.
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

    public class _ItemizedSingleDataFieldLegendEncodingDefinition : _BaseAggregateFieldEncodingLegendDefinition<IAggregateFieldLegendEncodingDefinition>
    {
        public _ItemizedSingleDataFieldLegendEncodingDefinition(IPlotDefinition plotDefinition, LegendType legendType, IAggregateFieldLegendEncodingDefinition encodingDefinition)
            : base(plotDefinition, legendType, _LegendVisualType.Itemized, encodingDefinition)
        {
        }

        public override ILegendDataModel _createDataModel()
        {
            // Color, shape and background color legends all get a value-based itemized model.
            if (this._legendType == LegendType.Color)
            {
                return new _ValueDataPointItemizedLegendDataModel(this);
            }
            else if (this._legendType == LegendType.Shape)
            {
                return new _ValueDataPointItemizedLegendDataModel(this);
            }
            else if (this._legendType == LegendType.BackgroundColor)
            {
                return new _ValueDataPointItemizedLegendDataModel(this);
            }
            // Any other legend type, such as size, gets no data model (null).
            return default;
        }
    }
}
