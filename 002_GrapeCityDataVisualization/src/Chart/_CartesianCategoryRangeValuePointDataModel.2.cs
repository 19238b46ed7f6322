/*
 * Category-axis point whose y side is a range with lower and upper dimension values. The
 * constructor stores both, caches their numbers, then generates the item, which adds the category
 * x entry and, for a range value encoding, lower and upper entries. The setters keep each cached
 * number and its dimension value in step, and _value reports the span between them.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	public class _CartesianCategoryRangeValuePointDataModel<TOwner> : _CartesianCategoryPointDataModel<TOwner>, ICartesianRangeValuePointData, ICartesianRangeValuePointDataModel
		where TOwner : class, ICartesianGroupData
	{
		/// <summary>
		/// Lower dimension value; _yValues lists it before the upper one.
		/// </summary>
		private IDimensionValue a;
		private IDimensionValue b;
		/// <summary>
		/// Cached lower and upper numbers, read at construction and kept in step by the setters.
		/// </summary>
		private double? c;
		private double? d;

		//-------------------------------------------------------------------------
		// attrs

		public override List<IDimensionValue> _yValues()
			=> new List<IDimensionValue>()
			{
				this.a,
				this.b,
			};

		/// <summary>
		/// Span of the range: upper minus lower, each passed through _toNonNullNumber first; for
		/// lower 3 and upper 10 the result is 7.
		/// </summary>
		public override double? _value()
		{
			var upper = _NativeExtension._toNonNullNumber(this.d);
			var lower = _NativeExtension._toNonNullNumber(this.c);
			return upper - lower;
		}

		public double? _getLower()
			=> this.c;

		public void _setLower(double? value)
		{
			this.c = value;
			this.a?._updatevalue(value);
		}

		public double? _getUpper()
			=> this.d;

		public void _setUpper(double? value)
		{
			this.d = value;
			this.b?._updatevalue(value);
		}

		/// <summary>
		/// These two change only a dimension value and leave the cached number as it was, unlike
		/// the setters.
		/// </summary>
		public void _updateUpperDimensionValue(double? value)
			=> this.b?._updatevalue(value);

		public void _updateLowerDimensionValue(double? value)
			=> this.a?._updatevalue(value);

		//-------------------------------------------------------------------------
		// generaate

		protected override void _generateItem()
		{
			base._generateItem();

			var yValueEncodingDefinition = _owner._yValueDefinition();
			if (yValueEncodingDefinition == null)
			{
				return;
			}
			// Only a range value encoding writes y entries: the lower raw value under the lower
			// field name and the upper raw value under the upper field name.
			var rangeValueEncodingDefinition = yValueEncodingDefinition is IRangeValueEncodingDefinition
				? (IRangeValueEncodingDefinition)yValueEncodingDefinition
				: null;

			if (rangeValueEncodingDefinition != null)
			{
				this._setItem(rangeValueEncodingDefinition._lowerFieldDefinition._getDataField()._getEncodingName(),  this.a.rawValue);
				this._setItem(rangeValueEncodingDefinition._upperFieldDefinition._getDataField()._getEncodingName(),  this.b.rawValue);
			}
		}

		//-------------------------------------------------------------------------
		// new

		public _CartesianCategoryRangeValuePointDataModel(
				TOwner group,
				IDataSlices dataSlices,
				IDimensionValue categoryDimensionValue,
					IDimensionValue lowerDimensionValue,
					IDimensionValue upperDimensionValue,
				IDetailValue detailValue,
					Dictionary<string, DataValueType> extendValues,
					// Measure Field name值
					_Map<string, DataValueType> aggregateValues = null
				)
			: base(group, dataSlices, categoryDimensionValue, detailValue, extendValues, aggregateValues)
		{
			this.a = lowerDimensionValue;
			this.b = upperDimensionValue;
			this.c = this.a._value();
			this.d = this.b._value();
			// Runs after all four fields are set, since the override reads both raw values.
			this._generateItem();
		}

		public DataValueType lower
			=> this.a.rawValue;

		public DataValueType upper
			=> this.b.rawValue;
	}
}
