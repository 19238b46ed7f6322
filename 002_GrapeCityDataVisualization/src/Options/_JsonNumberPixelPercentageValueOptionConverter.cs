/*
 * Turns one JSON number into a value option that is either pixel or percentage, governed by a
 * percentage range set at construction. This class only reads the number. The choice and any range
 * handling are left to _parseNumberPixelPercentageValueOption, which also receives the source
 * element.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	using ValueOptionExtension = _ValueOptionExtension;
	public class _JsonNumberPixelPercentageValueOptionConverter : _BaseJsonNumberConverter<IValueOption>
	{
		private readonly double? _minPercentage;
		private readonly double? _maxPercentage;
		private readonly bool _leftClose;
		private readonly bool _rightClose;

		/// <summary>
		/// With no arguments the range has minimum 0, maximum 1, leftClose true and rightClose
		/// false. The array converter passes its own values, which can include a null maximum.
		/// </summary>
		public _JsonNumberPixelPercentageValueOptionConverter(bool strictMode,double? minPercentage = 0, double? maxPercentage = 1, bool leftClose = true, bool rightClose = false) : base(strictMode)
		{
			this._minPercentage = minPercentage;
			this._maxPercentage = maxPercentage;
			this._leftClose = leftClose;
			this._rightClose = rightClose;
		}

		// _fromJson：
		public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var numberValue = _JsonElementExtension._getNumber(json);
			{
				return ValueOptionExtension._parseNumberPixelPercentageValueOption(numberValue, json, this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose);
			}
		}
	}
}
