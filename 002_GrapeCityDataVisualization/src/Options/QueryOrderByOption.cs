/*
 * Holds an order-by step: a sort definition plus a field definition, with the sort direction read
 * from the sort definition.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class QueryOrderByOption : IQueryOrderByOption{

		#region ordinary properties

		ISortDefinition _sortDefinition;

		IDataFieldDefinition _dataFieldDefinition;

		public ISortDefinition sortDefinition{
			get{
				return _sortDefinition;
			}
			set{
				_sortDefinition = value;
			}
		}

		public IDataFieldDefinition dataFieldDefinition{
			get{
				return _dataFieldDefinition;
			}
			set{
				_dataFieldDefinition = value;
			}
		}
		#endregion

		#region ctor
		public QueryOrderByOption(ISortDefinition sortDefinition, IDataFieldDefinition dataFieldDefinition){
			this.sortDefinition = sortDefinition;
			this.dataFieldDefinition = dataFieldDefinition;
		}
		#endregion

		public bool _isAscending(){
			return sortDefinition._isAscending;
		}

		public string _getDataFieldName(){
			return _getDataField()._getName();
		}

		/// <summary>
		/// A field-based sort definition carries its own data field, which then wins and
		/// dataFieldDefinition is ignored; only other sort definitions fall back to it.
		/// _getDataFieldName goes through this method, so the name follows the same choice.
		/// </summary>
		public IDataField _getDataField(){
			if(sortDefinition is IFieldSortDefinition){
				return (sortDefinition as IFieldSortDefinition)._dataField;
			}
			return dataFieldDefinition._getDataField();
		}
	}
}
