/*
 * Schema description holding a list of sub-descriptions under allOf; the constructor stores the
 * given list reference, and nothing replaces it afterwards.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _JsonSchemaAllOfDescription : IJsonSchemaAllOfDescription
	{
		private List<IJsonSchemaDescription> _allOf;
		public List<IJsonSchemaDescription> allOf
		{
			get
			{
				return this._allOf;
			}
			private set
			{
				this._allOf = value;
			}
		}

		public _JsonSchemaAllOfDescription(List<IJsonSchemaDescription> allOf)
		{
			this.allOf = allOf;
		}
	}
}
