/*
 * Abstract legend definition for aggregate number-field encodings that picks its data model from
 * the legend option and the visual type. Ranges set in the legend option come first, so numbers
 * are grouped into range items. Otherwise a linear visual type yields a color gradient model, and
 * any other visual type lists values.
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

    public abstract class _AggregateNumberFieldEncodingLegendDefinition : _BaseAggregateFieldEncodingLegendDefinition<IAggregateNumberFieldLegendEncodingDefinition>, IAggregateNumberFieldEncodingLegendDefinition
    {
        public _AggregateNumberFieldEncodingLegendDefinition(IPlotDefinition plotDefinition, LegendType legendType, _LegendVisualType legendVisualType, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition)
            : base(plotDefinition, legendType, legendVisualType, encodingDefinition)
        {
        }

        public IAggregateNumberFieldLegendEncodingDefinition _getAggregateNumberFieldLegendEncodingDefinition()
        {
            return this._encodingDefinition;
        }

        public override ILegendDataModel _createDataModel()
        {
            ILegendOption legend = this._getLegendOption();
            // Ranges win even when the visual type is linear, so setting ranges turns a gradient
            // legend into range items.
            if (legend != default && legend.ranges != default)
            {
                return new _RangeDataPointItemizedLegendDataModel(this);
            }

            if (this._getVisualType() == _LegendVisualType.Linear)
            {
                return new _ColorLinearPointLegendDataModel(this);
            }

            // Fallback for itemized legends without ranges: a value-based itemized model.
            return new _ValueDataPointItemizedLegendDataModel(this);
        }
    }
}
