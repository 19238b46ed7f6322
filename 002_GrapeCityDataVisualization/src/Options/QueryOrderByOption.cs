using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class QueryOrderByOption{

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
	}
}
