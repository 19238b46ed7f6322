/*
 * Pairs one filter definition with the list of field definitions it applies to; both are stored as
 * given, with no checks.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class QueryFilterOption : IQueryFilterOption{

		#region ordinary properties

		List<IDataFieldDefinition> _dataFieldDefinitions;

		IFilterDefinition _filterDefinition;

		public List<IDataFieldDefinition> dataFieldDefinitions{
			get{
				return _dataFieldDefinitions;
			}
			set{
				_dataFieldDefinitions = value;
			}
		}

		public IFilterDefinition filterDefinition{
			get{
				return _filterDefinition;
			}
			set{
				_filterDefinition = value;
			}
		}
		#endregion

		#region ctor
		/// <summary>
		/// The filter comes first here, though the properties list the fields first; the caller's
		/// list reference is stored, not copied, so later edits to that list show through.
		/// </summary>
		public QueryFilterOption(IFilterDefinition filterDefinition, List<IDataFieldDefinition> dataFieldDefinitions){
			this.dataFieldDefinitions = dataFieldDefinitions;
			this.filterDefinition = filterDefinition;
		}
		#endregion
	}
}
