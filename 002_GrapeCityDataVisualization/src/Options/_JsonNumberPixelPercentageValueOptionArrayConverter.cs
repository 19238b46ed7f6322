/*
 * Reads an array whose numeric items become pixel-or-percentage value options. The percentage
 * bounds and the two closing flags are stored at construction. They are then passed to every item
 * converter and to the converter that builds the schema, so items and schema follow the same range
 * settings.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberPixelPercentageValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
	{
		/// <summary>
		/// These four settings are kept only to be forwarded unchanged to each new single-item
		/// converter.
		/// </summary>
		private readonly double? _minPercentage;
		private readonly double? _maxPercentage;
		private readonly bool _leftClose;
		private readonly bool _rightClose;

		/// <summary>
		/// Unlike the single-item converter, whose maxPercentage defaults to 1, this default is
		/// null, and that null is passed down when no maximum is given. Null items are refused here
		/// because false is fixed in the base call.
		/// </summary>
		public _JsonNumberPixelPercentageValueOptionArrayConverter(bool strictMode,double? minPercentage = 0, double? maxPercentage = null, bool leftClose = true, bool rightClose = false) : base(strictMode, false)
		{
			this._minPercentage = minPercentage;
			this._maxPercentage = maxPercentage;
			this._leftClose = leftClose;
			this._rightClose = rightClose;
		}

		// _createJsonNumberItemConverter：
		protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
		{
			return new _JsonNumberPixelPercentageValueOptionConverter(_strictMode, minPercentage: _minPercentage, maxPercentage: _maxPercentage, leftClose: _leftClose, rightClose: _rightClose);
		}
		// _createJsonSchemaDescription：
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonNumberPixelPercentageValueOptionConverter(_strictMode, minPercentage: _minPercentage, maxPercentage: _maxPercentage, leftClose: _leftClose, rightClose: _rightClose)._getJsonSchemaDescription();
		}
	}
}
