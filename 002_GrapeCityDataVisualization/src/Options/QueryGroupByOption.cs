/*
 * Holds a group-by step: the grouping definition and the field name used for grouping, which the
 * constructor fills in when the caller gives none.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
	public class QueryGroupByOption : IQueryGroupByOption{

		#region ordinary properties

		IQueryGroupingDefinition _groupingDefinition;

		string _groupingField;

		public IQueryGroupingDefinition groupingDefinition{
			get{
				return _groupingDefinition;
			}
			set{
				_groupingDefinition = value;
			}
		}

		public string  groupingField{
			get{
				return _groupingField;
			}
			set{
				_groupingField = value;
			}
		}
		#endregion

		#region ctor
		/// <summary>
		/// A non-null groupingField wins; otherwise a single-field definition supplies its field's
		/// name, a multi-field one supplies the name of its first field, and any other definition
		/// leaves groupingField null. For example, a multi-field definition over fields a and b
		/// with no groupingField yields a.
		/// </summary>
		public QueryGroupByOption(IQueryGroupingDefinition groupingDefinition, string groupingField = null){
			this.groupingDefinition = groupingDefinition;
			if(groupingField != null){
				this.groupingField = groupingField;
			}else if(groupingDefinition is IDataFieldQueryGroupingDefinition){
				var q = groupingDefinition as IDataFieldQueryGroupingDefinition;
				this.groupingField = q._groupingFieldDefinition._getFieldName();
			}else if(groupingDefinition is IMultiDataFieldQueryGroupingDefinition){
				var q = groupingDefinition as IMultiDataFieldQueryGroupingDefinition;
				this.groupingField = q._groupingFieldDefinitions.@get(0)._getFieldName();
			}

		}
		#endregion
	}
}
