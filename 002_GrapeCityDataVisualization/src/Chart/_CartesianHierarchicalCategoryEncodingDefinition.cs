/*
 * Category encoding for Cartesian plots that adds an optional date mode, an identifier built from
 * the names of its data fields, and a label taken from the first field.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.Options;
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;
	
	public class _CartesianHierarchicalCategoryEncodingDefinition : _BaseHierarchicalCategoryEncodingDefinition, ICartesianHierarchicalCategoryEncodingDefinition
	{
		public _CartesianHierarchicalCategoryEncodingDefinition(List<IDataFieldDefinition> dataFieldDefinitions, bool excludeNulls, IFilterDefinition filterDefinition, ISortDefinition sortDefinition, ISortDefinition dataSliceSortDefinition, DateMode? dateMode): base(dataFieldDefinitions, excludeNulls, filterDefinition, sortDefinition, dataSliceSortDefinition)
		{
			this._dateMode = dateMode;
			this._identifier = null;
		}
		
		public DateMode? _dateMode {get; private set;}
		
		private string _identifier;
		
		public string _getIdentifier()
		{
			// Built on the first call and cached; field names are joined with no separator, so
			// fields "Year" and "Month" give "YearMonth".
			if (this._identifier == null)
			{
				this._identifier = this._dataFieldDefinitions.map<string, IDataFieldDefinition>((IDataFieldDefinition a) =>
				{
					return a._getFieldName();
				}).join("");
			}
			return this._identifier;
		}
		
		public string _getLabel()
		{
			// Only the first data field's label is used.
			return this._dataFieldDefinitions.get(0)._label;
		}
	}
}
