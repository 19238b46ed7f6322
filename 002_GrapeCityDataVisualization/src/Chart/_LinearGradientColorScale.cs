/*
 * Maps numbers onto a linear color gradient. _updateDomain fixes a numeric domain, reordering or
 * widening its inputs so that minimum stays below maximum, and _updateRange supplies the color
 * stops. _scaleValue turns a value into a clamped fraction of the domain and blends the
 * neighbouring stop colors channel by channel. _calculateColorStopsOfRange builds on _scaleValue
 * to produce gradient stops for a sub-interval of the domain. The stop list is null until
 * _updateRange is called, so it must be set before either scaling method runs.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Resource.Attribute;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LinearGradientColorScale : ILinearGradientColorScale
    {
        double _Minimum;

        double _Maximum;

        /// <summary>
        /// Holds color stops whose stop fractions lie in [0,1]. The search in _scaleValue assumes
        /// they are sorted by ascending stop.
        /// </summary>
        private List<IColorStop> _Range;

        bool _Reversed = false;

        /// <summary>
        /// 展示类ColorScale时，是否将渲染的渐变方向反转。
        /// </summary>
        public bool _reversed {
            get => this._Reversed;
            set {
                this._Reversed = value;
            }
        }

        /// <summary>
        /// With no arguments the domain becomes [0,1].
        /// </summary>
        public _LinearGradientColorScale(double? defaultMinimum = null, double? defaultMaximum = null)
        {
            this._updateDomain(defaultMinimum, defaultMaximum);
            this._reversed = false;
        }

        /// <summary>
        /// Returns the value's position in the domain as a fraction clamped to [0,1], and 0 for
        /// null. The division is safe because _updateDomain never leaves maximum equal to minimum.
        /// Example: in domain [0,10], 2.5 gives 0.25 and 12 gives 1.
        /// </summary>
        private double _calculateStopPercent(double? value)
        {
            if (value == null)
            {
                return 0;
            }

            double offset = value.Value - this._getMinimum();
            double percent = offset / (this._getMaximum() - this._getMinimum());

            if (percent > 1)
            {
                percent = 1;
            }
            else if (percent < 0)
            {
                percent = 0;
            }

            return percent;
        }

        public void _updateDomain(double? minimum, double? maximum)
        {
            double defaultMinimum = 0;
            double defaultMaximum = 1;

            // When both bounds are missing, the default domain [0,1] is used.
            if (minimum == null && maximum == null)
            {
                this._Minimum = defaultMinimum;
                this._Maximum = defaultMaximum;
                return;
            }
            else if (minimum != null && maximum != null)
            {
                double min = _Utility._toNonNullNumber(minimum, defaultMinimum);
                double max = _Utility._toNonNullNumber(maximum, defaultMaximum);

                // Reversed bounds are swapped, and equal bounds are widened by 1 each way. For
                // example, (10, 2) gives [2,10] and (5, 5) gives [4,6].
                if (min < max)
                {
                    this._Minimum = min;
                    this._Maximum = max;
                }
                else if (min > max)
                {
                    this._Minimum = max;
                    this._Maximum = min;
                }
                else
                {
                    this._Minimum = min - 1;
                    this._Maximum = min + 1;
                }
            }
            else if (minimum != null && maximum == null)
            {
                // With only one bound known, a domain of width 2 is centred on it, so a minimum of
                // 3 alone gives [2,4]. The final branch does the same for a maximum alone.
                double min = _Utility._toNonNullNumber(minimum, defaultMinimum);
                this._Minimum = min - 1;
                this._Maximum = min + 1;
            }
            else
            {
                double defaultMaximum1 = _Utility._toNonNullNumber(maximum, defaultMaximum);
                this._Minimum = defaultMaximum1 - 1;
                this._Maximum = defaultMaximum1 + 1;
            }
        }

        public double _getMinimum() => this._Minimum;

        public double _getMaximum() => this._Maximum;

        public List<IColorStop> _getRange() => this._Range;

        /// <summary>
        /// Keeps a reference to the caller's list, not a copy, so later edits to that list change
        /// the scaling.
        /// </summary>
        public void _updateRange(List<IColorStop> value)
        {
            this._Range = value;
        }

        public IColorStop _scaleValue(double value)
        {
            double percent = this._calculateStopPercent(value);

            IColorStop result = new _ColorStop(null, percent);

            // Index of the left stop of the interval that holds the fraction. It is the stop equal
            // to the fraction, or the one before the first larger stop, and it stays 0 if the loop
            // finds neither.
            double index = 0;

            for (var i = 0; i < this._Range.Count; i++)
            {
                IColorStop stop = ArrayExtension.get(this._Range, i);

                // 找到x属于百分之多少到百分之多少的区间 [l, r]
                if (result.stop < stop.stop)
                {
                    index = i - 1;
                    break;
                }
                else if (result.stop == stop.stop)
                {
                    index = i;
                    break;
                }
            }

            // 颜色过度权重, 当x落在区间[l, r]时，r为右断点的百分比， l为左断电的百分比， weight为r - x，
            // 换句话说，weight为右断电占左区间与右端电长度的百分比
            double weight = 0;

            if (index == this._Range.Count - 1)
            {
                result.color = ArrayExtension.get(this._Range, 1).color;
            }
            else
            {
                // weight is the fraction's relative position between the two stops. Coincident
                // stops leave it at 0 so that there is no division by zero. Example: stops at 0.2
                // and 0.6 with fraction 0.3 give weight (0.3 − 0.2) / 0.4 = 0.25.
                if (ArrayExtension.get(this._Range, index + 1).stop != ArrayExtension.get(this._Range, index).stop)
                {
                    weight = (result.stop - ArrayExtension.get(this._Range, index).stop) /
                        (ArrayExtension.get(this._Range, index + 1).stop - ArrayExtension.get(this._Range, index).stop);
                }

                IRgbaNativeColor rightStopColor, leftStopColor;
                // Without reversal, the blend starts from the color at index and moves toward the
                // color at index + 1. Reversal swaps the two ends.
                if (this._reversed)
                {
                    rightStopColor = _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(ArrayExtension.get(this._Range, index + 1).color));
                    leftStopColor = _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(ArrayExtension.get(this._Range, index).color));
                }
                else
                {
                    rightStopColor = _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(ArrayExtension.get(this._Range, index).color));
                    leftStopColor = _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(ArrayExtension.get(this._Range, index + 1).color));

                }

                double brightness = rightStopColor._red;
                double saturation = rightStopColor._green;
                double hue = rightStopColor._blue;
                double start_alpha = rightStopColor._alpha;
                double change_brightness = (leftStopColor._red - brightness) * weight;
                double change_saturation = (leftStopColor._green - saturation) * weight;
                double change_hue = (leftStopColor._blue - hue) * weight;
                double change_alpha = (leftStopColor._alpha - start_alpha) * weight;

                // Each RGB channel is start + (end − start) × weight, rounded down. Alpha is
                // interpolated without rounding, and the result is emitted as a CSS color string.
                result.color = new _RgbaNativeColor(Math.floor(change_brightness + brightness), Math.floor(change_saturation + saturation), Math.floor(change_hue + hue), change_alpha + start_alpha)._toCss();
            }

            return result;
        }

        /// <summary>
        /// Builds stops for a gradient drawn across the values [start, end]. The scaled colors at
        /// both ends become stops 0 and 1. Each range stop strictly between their domain fractions
        /// is converted back to its value and re-expressed as a fraction of the interval.
        /// </summary>
        public List<IColorStop> _calculateColorStopsOfRange(double start, double end)
        {
            List<IColorStop> stops = new List<IColorStop>();

            IColorStop nextStop = this._scaleValue(end);
            IColorStop prevStop = this._scaleValue(start);
            double nextPercent = this._calculateStopPercent(end);
            double prevPercent = this._calculateStopPercent(start);
            stops.push(new _ColorStop(prevStop.color, 0));

            foreach (IColorStop stop in this._Range)
            {
                if (stop.stop < nextPercent && stop.stop > prevPercent)
                {
                    double min = this._getMinimum();
                    double max = this._getMaximum();
                    // Example: in domain [0,10], a range stop of 0.5 stands for value 5. With
                    // start 2 and end 8, it lands at (5 − 2) / 6 = 0.5.
                    double percent = (stop.stop * (max - min) + min - start) / (end - start);
                    stops.push(new _ColorStop(stop.color, percent));
                }
            }
            stops.push(new _ColorStop(nextStop.color, 1));

            return stops;
        }
    }
}
