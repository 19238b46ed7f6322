/*
 * Category-axis point with one aggregate y value. The constructor stores the aggregate dimension
 * value, caches its number, then generates the item, which adds the category x entry and, for an
 * aggregate value encoding, the y raw value. The setters keep the cached number and the dimension
 * value in step.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	public class _CartesianCategoryAggregateValuePointDataModel<TOwner> : _CartesianCategoryPointDataModel<TOwner>, ICartesianValuePointData, ICartesianAggregateValuePointDataModel
		where TOwner : class, ICartesianGroupData
	{
		/// <summary>
		/// Aggregate dimension value for y; _yValues wraps only this one, so filtering touches it
		/// besides x.
		/// </summary>
		private IDimensionValue a;

		/// <summary>
		/// Cached number read from the aggregate value at construction; _value and _getValue both
		/// return it.
		/// </summary>
		private double? b;

		//-------------------------------------------------------------------------
		// attrs

		public override List<IDimensionValue> _yValues()
			=> new List<IDimensionValue>()
			{
				this.a,
			};

		public override double? _value()
			=> this.b;

		public double? _getValue()
			=> this.b;

		public void _setYValue(double? value)
		{
			this.b = value;
			this.a?._updatevalue(value);
		}

		/// <summary>
		/// Unlike _setYValue, this changes only the dimension value and leaves the cached number as
		/// it was.
		/// </summary>
		public void _updateDimensionValue(double? value)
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
			// Only aggregate value encodings get a y entry; any other definition leaves just what
			// the base wrote.
			var aggregateValueEncodingDefinition = yValueEncodingDefinition is IAggregateValueEncodingDefinition
				? (IAggregateValueEncodingDefinition)yValueEncodingDefinition
				: null;

			if (aggregateValueEncodingDefinition != null)
			{
				this._setItem(aggregateValueEncodingDefinition._fieldDefinition._getDataField()._getEncodingName(), this.a.rawValue);
			}
		}

		//-------------------------------------------------------------------------
		// new

		public _CartesianCategoryAggregateValuePointDataModel(
				TOwner group, 
				IDataSlices dataSlices, 
				IDimensionValue categoryDimensionValue, 
				IDimensionValue aggregateDimensionValue, 
				IDetailValue detailValue, 
				Dictionary<string, DataValueType> extendValues, 
				 _Map<string, DataValueType> aggregateValues = null
			)
			: base(group, dataSlices, categoryDimensionValue, detailValue, extendValues, aggregateValues)
		{
			this.a = aggregateDimensionValue;
			this.b = this.a._value();
			// Runs last, after the aggregate value is set, because the override reads its raw
			// value.
			this._generateItem();
		}

		public DataValueType value
			=> this.a.rawValue;
	}
}
