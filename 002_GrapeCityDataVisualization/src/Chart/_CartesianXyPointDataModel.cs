/*
 * Base for points placed by an x value on an xy plot; it keeps the x dimension value and exposes
 * its raw value as dimension.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;

	public abstract class _CartesianXyPointDataModel<TOwner> : _BaseCartesianPointData<TOwner>, ICartesianXyPointData, IPointDataWithItem, ICartesianDimensionPointDataModel
		where TOwner : class, ICartesianGroupData
	{
		/// <summary>
		/// Same x value the base keeps, returned by _getXDimensionValue and read by dimension.
		/// </summary>
		private IDimensionValue a;

		public _CartesianXyPointDataModel(
				TOwner group,
				IDataSlices dataSlices,
				IDimensionValue xDimensionValue,
				IDetailValue detailValue,
				Dictionary<string /*FieldDefinition Id*/, DataValueType> extendValues,
				_Map<string /*Measure Field name*/, DataValueType> aggregateValues = null
			)
			: base(group, dataSlices, xDimensionValue, detailValue, extendValues, aggregateValues)
		{
			this.a = xDimensionValue;
		}

		public IDimensionValue _getXDimensionValue()
			=> this.a;

		public DataValueType dimension
			=> this.a.rawValue;
	}
}
