/*
 * Holds one aggregation step of a query: the field definition being aggregated, the Aggregate to
 * apply, and the name under which the result is kept. The field's name is reached by going from
 * the definition to its data field, and the result key is simply the aggregateField string.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class QueryAggregateOption : IQueryAggregateOption{

		#region ordinary properties

		IDataFieldDefinition _dataFieldDefinition;

		Aggregate _aggregate;

		string _aggregateField;

		public IDataFieldDefinition dataFieldDefinition{
			get{
				return _dataFieldDefinition;
			}
			set{
				_dataFieldDefinition = value;
			}
		}

		public Aggregate aggregate{
			get{
				return _aggregate;
			}
			set{
				_aggregate = value;
			}
		}

		public string  aggregateField{
			get{
				return _aggregateField;
			}
			set{
				_aggregateField = value;
			}
		}
		#endregion

		#region ctor
		public QueryAggregateOption(IDataFieldDefinition dataFieldDefinition, Aggregate aggregate, string aggregateField){
			this.dataFieldDefinition = dataFieldDefinition;
			this.aggregate = aggregate;
			this.aggregateField = aggregateField;
		}
		#endregion

		/// <summary>
		/// Always mirrors aggregateField, so renaming that field also renames the key.
		/// </summary>
		public string aggregateValueKey{
			get{
				return aggregateField;
			}
		}

		public string _getDataFieldName(){
			return _getDataField()._getName();
		}

		public IDataField _getDataField(){
			return dataFieldDefinition._getDataField();
		}
	}
}
