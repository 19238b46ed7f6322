/*
 * Color legend for an aggregated number field whose visual type the legend option can lower: a
 * linear gradient legend becomes itemized when the option has a gradient setting that is disabled.
 * The data model choice then follows the adjusted visual type. With no ranges and a disabled
 * gradient, it lists values instead of drawing a gradient.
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

    public class _ColorAggregateNumberFieldEncodingLegendDefinition : _AggregateNumberFieldEncodingLegendDefinition
    {
        public _ColorAggregateNumberFieldEncodingLegendDefinition(IPlotDefinition plotDefinition, LegendType legendType, _LegendVisualType legendVisualType, IAggregateNumberFieldLegendEncodingDefinition encodingDefinition)
            : base(plotDefinition, legendType, legendVisualType, encodingDefinition)
        {
        }

        /// <summary>
        /// Same choice as the parent, but _getVisualType here is the override, so the gradient
        /// setting is already applied.
        /// </summary>
        public override ILegendDataModel _createDataModel()
        {
            ILegendOption legend = this._getLegendOption();
            if (legend != default && legend.ranges != default)
            {
                return new _RangeDataPointItemizedLegendDataModel(this);
            }

            if (this._getVisualType() == _LegendVisualType.Linear)
            {
                return new _ColorLinearPointLegendDataModel(this);
            }

            return new _ValueDataPointItemizedLegendDataModel(this);
        }

        public override _LegendVisualType _getVisualType()
        {
            ILegendOption legend = default;

            _LegendVisualType originalVisualType = base._getVisualType();
            // Only a linear legend can change, and the option is read only in that case; a missing
            // gradient setting keeps it linear. Because the base merge test calls this method, the
            // change also affects which legends merge.
            if (originalVisualType == _LegendVisualType.Linear)
            {
                legend = this._getLegendOption();
                if (legend != default && legend.gradient != default && !legend.gradient.enabled)
                {
                    return _LegendVisualType.Itemized;
                }
            }

            return originalVisualType;
        }
    }
}
