/*
 * Xy point with one y dimension value. The constructor stores it, caches its number and generates
 * the item. The base writes the x entry, and this class adds the y raw value under the field of an
 * xy value encoding. _setYValue updates the cache and the dimension value together, while
 * _updateDimensionValue touches only the dimension value.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;

	public class _CartesianXyValuePointDataModel<TOwner> : _CartesianXyPointDataModel<TOwner>, ICartesianValuePointData, ICartesianAggregateValuePointDataModel
		where TOwner : class, ICartesianGroupData
	{
		/// <summary>
		/// Y dimension value; it is the only entry of _yValues, so filtering removes or restores it
		/// along with x.
		/// </summary>
		private IDimensionValue a;

		/// <summary>
		/// Cached y number read at construction; _value and _getValue return it.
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

		public void _updateDimensionValue(double? value)
			=> this.a?._updatevalue(value);

		// generaate

		public _CartesianXyValuePointDataModel(
				TOwner group,
				IDataSlices dataSlices,
				IDimensionValue xDimensionValue, 
					IDimensionValue yDimensionValue,
				IDetailValue detailValue, 
					Dictionary<string, DataValueType> extendValues,
					_Map<string, DataValueType> aggregateValues = null
				)
			: base(group, dataSlices, xDimensionValue, detailValue, extendValues, aggregateValues)
		{
			this.a = yDimensionValue;
			this.b = this.a._value();
			// Runs after the y value is set, because the override reads its raw value.
			this._generateItem();
		}

		protected override void _generateItem()
		{
			base._generateItem();

			var yValueEncodingDefinition = _owner._yValueDefinition();
			if (yValueEncodingDefinition == null)
			{
				return;
			}
			// Only an xy value encoding gets a y entry; other definition kinds leave the item as
			// the base wrote it.
			var xyValueEncodingDefinition = yValueEncodingDefinition is IXyValueEncodingDefinition
				? (IXyValueEncodingDefinition)yValueEncodingDefinition
				: null;

			if (xyValueEncodingDefinition != null)
			{
				this._setItem(xyValueEncodingDefinition._getDataFieldDefinition()._getDataField()._getEncodingName(), this.a.rawValue);
			}
		}

		public DataValueType value
			=> this.a.rawValue;
	}
}
