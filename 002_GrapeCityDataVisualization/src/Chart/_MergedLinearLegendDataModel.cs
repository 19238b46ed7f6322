/*
 * Merged legend with a continuous color gradient. Each instance owns a new
 * _LinearGradientColorScale, and colors, ticks and format come either from that scale or from the
 * first merged definition. _getColorByPoint maps a point's aggregated value through the scale to a
 * CSS color, but only when the first definition encodes an aggregate number field.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedLinearLegendDataModel : 
        _MergedLegendDataModel, 
        ILinearLegendDataModel
    {
        public ILinearGradientColorScale __linearScale { get; private set; }

        /// <summary>
        /// Minimum, maximum and ticks are set from outside; nothing in this class computes them.
        /// </summary>
        public double? __minimum { get; set; }

        public double? __maximum { get; set; }

        public List<double>? __ticks { get; set; }

        public _MergedLinearLegendDataModel(
            ILegendDataModel a,
            ILegendDataModel b) : base(a, b)
        {
            this.__linearScale = new _LinearGradientColorScale();
        }

        /// <summary>
        /// degree is turned into a color against the scale's current range.
        /// </summary>
        public ILinearGradientColor _linearColor(double degree)
        {
            var color = _LinearGradientColor._fromDegree(
                degree,
                this._linearScale()._getRange());

            return color;
        }

        public ILinearGradientColorScale _linearScale()
        {
            return this.__linearScale;
        }

        public List<double> _ticks()
        {
            // Goes through ArrayExtension.slice instead of returning __ticks directly.
            return ArrayExtension.slice(this.__ticks);
        }

        public string? _format()
        {
            return ArrayExtension.get(this._definitions!, 0)._getFormat();
        }

        /// <summary>
        /// Taken from the plot definition of the first merged definition only.
        /// </summary>
        public IValueColorProvider? _getColorProvider()
        {
            return ArrayExtension.get(this._definitions!, 0)._getPlotDefinition()._valueColorProvider;
        }

        public IColor? _getColorByPoint(IPointView pointView)
        {
            {
                if (ArrayExtension.get(this._definitions!, 0) is IAggregateNumberFieldEncodingLegendDefinition)
                {
                    var __aggregateNumberFieldEncodingLengendDefinition =
                        ArrayExtension.get(this._definitions!, 0) as IAggregateNumberFieldEncodingLegendDefinition;

                    var __aggregateFieldEncodingLegendDefinition =
                        __aggregateNumberFieldEncodingLengendDefinition!._getAggregateFieldLegendEncodingDefinition();

                    var __value =
                        pointView
                        ._getAggregateValue(
                            __aggregateFieldEncodingLegendDefinition._getFieldDefinition(),
                            __aggregateFieldEncodingLegendDefinition._aggregate);

                    // A point with no aggregate value gets no color, as does any point when the
                    // legend's first definition is of another kind.
                    if (__value != null)
                    {
                        var linearGradientColorScale = this._linearScale();

                        var result =
                            linearGradientColorScale
                            ._scaleValue((double)__value);

                        return new _CssColor(result.color!);
                    }
                }
                return null;
            }
        }
    }
}
