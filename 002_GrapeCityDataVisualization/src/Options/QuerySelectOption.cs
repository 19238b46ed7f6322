/*
 * Holds a select step as a single field definition; the field and its name are looked up through
 * that definition on each call rather than cached, so replacing dataFieldDefinition changes both
 * results.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class QuerySelectOption : IQuerySelectOption{

		#region ordinary properties

		IDataFieldDefinition _dataFieldDefinition;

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
		public QuerySelectOption(IDataFieldDefinition dataFieldDefinition){
			this.dataFieldDefinition = dataFieldDefinition;
		}
		#endregion

		public string _getDataFieldName(){
			return _getDataField()._getName();
		}

		public IDataField _getDataField(){
			return dataFieldDefinition._getDataField();
		}
	}
}
