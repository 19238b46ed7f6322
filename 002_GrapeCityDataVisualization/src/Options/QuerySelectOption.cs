using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class QuerySelectOption{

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
	}
}
