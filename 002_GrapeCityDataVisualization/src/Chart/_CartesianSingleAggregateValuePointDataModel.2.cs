/*
 * Point with one aggregate y value, built directly on the base Cartesian point rather than on a
 * category point, so it has no category or hierarchical members. The constructor stores the
 * aggregate dimension value, caches its number, then generates the item with the base x entry and,
 * for an aggregate value encoding, the y raw value.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	public class _CartesianSingleAggregateValuePointDataModel<TOwner> : _BaseCartesianPointData<TOwner>, ICartesianValuePointData, ICartesianAggregateValuePointDataModel
		where TOwner : class, ICartesianGroupData
	{
		/// <summary>
		/// Aggregate dimension value; it is the only entry of _yValues, so filtering removes or
		/// restores just it besides x.
		/// </summary>
		private IDimensionValue a;

		/// <summary>
		/// Cached number from the aggregate value at construction, returned by both _value and
		/// _getValue.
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

		/// <summary>
		/// Updates the cached number and the dimension value together; _updateDimensionValue below
		/// changes only the latter.
		/// </summary>
		public void _setYValue(double? value)
		{
			this.b = value;
			this.a?._updatevalue(value);
		}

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
			// Any definition that is not an aggregate value encoding adds no y entry.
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

		public _CartesianSingleAggregateValuePointDataModel(
				TOwner group,
				IDataSlices dataSlices,
				IDimensionValue xDimensionValue,
					IDimensionValue aggregateValueDimension,
				IDetailValue detailValue,
					Dictionary<string, DataValueType> extendValues,
					// Measure Field name值
					_Map<string, DataValueType> aggregateValues = null
				)
			: base(group, dataSlices, xDimensionValue, detailValue, extendValues, aggregateValues)
		{
			this.a = aggregateValueDimension;
			this.b = this.a._value();
			// Must follow the field assignments, because the override reads the aggregate raw
			// value.
			this._generateItem();
		}

		public DataValueType value
			=> this.a.rawValue;
	}
}
