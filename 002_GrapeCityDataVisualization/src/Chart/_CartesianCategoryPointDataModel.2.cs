/*
 * Category-axis point that keeps the category dimension value and exposes its raw value as
 * dimension. When the owner's x encoding is hierarchical, it also exposes the category's key path.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;

	public abstract class _CartesianCategoryPointDataModel<TOwner> : _BaseCartesianPointData<TOwner>, ICartesianCategoryPointData, ICartesianHierarchicalCategoryPointDataModel, ICartesianDimensionPointDataModel
		where TOwner : class, ICartesianGroupData
	{
		private IDimensionValue a;

		public _CartesianCategoryPointDataModel(
				TOwner group, 
				IDataSlices dataSlices,
				IDimensionValue categoryDimensionValue,
				IDetailValue detailValue,
				Dictionary<string /*FieldDefinition Id*/, DataValueType> extendValues,
				_Map<string /*Measure Field name*/, DataValueType> aggregateValues = null
			)
			: base(group, dataSlices, categoryDimensionValue, detailValue, extendValues, aggregateValues)
		{
			this.a = categoryDimensionValue;
		}

		public IDimensionValue _getCategoryDimensionValue()
			=> this.a;

		public List<DataValueType> hierarchicalKeys
		{
			get
			{
				// Keys come back only for a hierarchical x encoding; any other or absent x
				// encoding gives null, not an empty list.
				var hierarchicalCategoryEncodingDefinition = this._owner._xEncodingDefinition() as IHierarchicalCategoryEncodingDefinition;
				if (hierarchicalCategoryEncodingDefinition != null)
				{
					return this.a._keys;
				}
				return null;
			}
		}

		public DataValueType dimension
			=> this.a.rawValue;
	}
}
