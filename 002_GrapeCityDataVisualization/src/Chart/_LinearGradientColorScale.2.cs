using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	#region classes

	/// <summary>
	/// @en Describes a linear function that maps a given number to a linear gradient color.
	/// </summary>
	public class _LinearGradientColorScale : ILinearGradientColorScale
	{
		public _LinearGradientColorScale(double? defaultMinimum = null, double? defaultMaximum = null)
		{
			this._updateDomain(defaultMinimum, defaultMaximum);
			this._reversed = false;
		}
		private double _minimumValue;
		private double _maximumValue;
		private List<IColorStop>? _range;
		private bool _reversedValue;
		private double _convertPercentage(double? value)
		{
			double percent = default;
			if (value.HasValue == false)
			{
				return 0;
			}

			var valueForPercentage = value.Value - this._getMinimum();

			switch (true)
			{
				default:
					{
						percent = valueForPercentage / (this._getMaximum() - this._getMinimum());
						if (percent > 1)
						{
							percent = 1;
						}

						if (percent < 0)
						{
							percent = 0;
						}
						break;
					}
			}

			return percent;
		}

		/// <summary>
		/// @en Whether reverse the gradient stops.
		/// @ja グラデーション ストップを逆順にするかどうか。
		/// </summary>
		public bool _reversed
		{
			get
			{
				return this._reversedValue;
			}
			set
			{
				this._reversedValue = value;
			}
		}

		/// <summary>
		/// @en Updates the domain.
		/// </summary>
		/// <param name="minimum">@en The minimum value of the domain. @ja ドメインの最小値。</param>
		/// <param name="maximum">@en The maximum value of the domain. @ja ドメインの最大値。</param>
		public void _updateDomain(double? minimum, double? maximum)
		{
			if (minimum != null && maximum != null)
			{
				var minValue = _Utility._toNonNullNumber(minimum, 0);
				var maxValue = _Utility._toNonNullNumber(maximum, 1);
				if (minValue < maxValue)
				{
					this._minimumValue = minValue;
					this._maximumValue = maxValue;
				}
				else if (minValue > maxValue)
				{
					this._minimumValue = maxValue;
					this._maximumValue = minValue;
				}
				else
				{
					this._minimumValue = minValue - 1;
					this._maximumValue = minValue + 1;
				}
			}
			else if (minimum != null)
			{
				var minValue = _Utility._toNonNullNumber(minimum, 0);
				this._minimumValue = minValue - 1;
				this._maximumValue = minValue + 1;
			}
			else if (maximum != null)
			{
				var maxValue = _Utility._toNonNullNumber(maximum, 1);
				this._minimumValue = maxValue - 1;
				this._maximumValue = maxValue + 1;
			}
			else
			{
				this._minimumValue = 0;
				this._maximumValue = 1;
			}
		}

		/// <summary>
		/// @en Gets the minimum of the linear function.
		/// </summary>
		/// <returns>@en The minimum of the linear function. @ja 線形関数の最小値。</returns>
		public double _getMinimum()
		{
			return this._minimumValue;
		}

		/// <summary>
		/// @en Gets the maximum of the linear function.
		/// </summary>
		/// <returns>@en The maximum of the linear function. @ja 線形関数の最大値。</returns>
		public double _getMaximum()
		{
			return this._maximumValue;
		}

		/// <summary>
		/// @en Gets the gradient stop range.
		/// </summary>
		/// <returns>@en The gradient stop range. @ja グラデーション ストップの範囲。</returns>
		public List<IColorStop>? _getRange()
		{
			return this._range;
		}

		/// <summary>
		/// @en Update the gradient stop range.
		/// </summary>
		/// <param name="value">@en The gradient stop range. @ja グラデーション ストップの範囲。</param>
		public void _updateRange(List<IColorStop>? value)
		{
			this._range = value;
		}

		/// <summary>
		/// @en Gets the corresponding gradient color of a specified number.
		/// </summary>
		/// <param name="value">@en The number to be mapped to the linear gradient color. @ja リニア グラデーション カラーにマッピングする数値。</param>
		/// <returns>@en The corresponding gradient color. @ja 対応するグラデーション カラー。</returns>
		public IColorStop _scaleValue(double value)
		{
			_ColorStop result = new _ColorStop(null, this._convertPercentage(value));

			double range = 0;
			var i1 = 0;
			for (; i1 < this._range!.Count; i1++)
			{
				var cs = this._range.@get(i1);
				if (result.stop < cs.stop)
				{
					range = (double)(i1 - 1);
					break;
				}
				else if (result.stop == cs.stop)
				{
					range = (double)(i1);
					break;
				}
			}

			if (range == this._range!.Count - 1)
			{
				result.color = this._range.@get(1).color;
				return result;
			}

			var position = 0d;
			if (this._range.@get(range + 1).stop != this._range.@get(range).stop)
			{
				position = (double)(result.stop - this._range.@get(range).stop) / (double)(this._range.@get(range + 1).stop - this._range.@get(range).stop);
			}

			IRgbaNativeColor baseColor, compareColor;
			if (this._reversed == false)
			{
				compareColor = _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(this._range.@get(range + 1).color));
				baseColor = _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(this._range.@get(range).color));
			}
			else
			{
				baseColor = _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(this._range.@get(range + 1).color));
				compareColor = _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(this._range.@get(range).color));
			}

			var red = baseColor._red;
			var green = baseColor._green;
			var blue = baseColor._blue;
			var alpha = baseColor._alpha;

			var redGap = compareColor._red - red;
			var greenGap = compareColor._green - green;
			var blueGap = compareColor._blue - blue;
			var alphaGap = compareColor._alpha - alpha;

			var newRed = redGap * position;
			var newGreen = greenGap * position;
			var newBlue = blueGap * position;
			var newAlpha = alphaGap * position;

			result.color = new _RgbaNativeColor(Math.floor(newRed + (double)red), Math.floor(newGreen + (double)green), Math.floor(newBlue + (double)blue), newAlpha + alpha)._toCss();

			return result;
		}

		/// <summary>
		/// @en Calculate colors of the range.
		/// </summary>
		/// <param name="start">@en The start of range. @ja 範囲の開始。</param>
		/// <param name="end">@en The end of range. @ja 範囲の終了。</param>
		/// <returns>@en A list of colors of range. @ja 範囲の色のリスト。</returns>
		public List<IColorStop> _calculateColorStopsOfRange(double start, double end)
		{
			List<IColorStop> result = new List<IColorStop>();

			var colorAtStart = this._scaleValue(start);
			var colorAtEnd = this._scaleValue(end);

			var rangeStart = this._convertPercentage(start);
			var rangeEnd = this._convertPercentage(end);

			result.push(new _ColorStop(colorAtStart.color, 0));

			foreach (var cs in this._range!)
			{
				if (cs.stop < rangeEnd && cs.stop > rangeStart)
				{
					var minimumValue = this._getMinimum();
					var maximumValue = this._getMaximum();
					var stop = (cs.stop * (maximumValue - minimumValue) + minimumValue - start) / (end - start);
					result.push(new _ColorStop(cs.color, stop));
				}
			}

			result.push(new _ColorStop(colorAtEnd.color, 1));

			return result;
		}
	}

	#endregion classes
}
