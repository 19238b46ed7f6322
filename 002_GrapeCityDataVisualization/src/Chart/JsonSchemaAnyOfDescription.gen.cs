/*
 * Schema description holding a list of sub-descriptions under anyOf; the constructor stores the
 * given list reference, and nothing replaces it afterwards.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _JsonSchemaAnyOfDescription : IJsonSchemaAnyOfDescription
	{
		private List<IJsonSchemaDescription> _anyOf;
		public List<IJsonSchemaDescription> anyOf
		{
			get
			{
				return this._anyOf;
			}
			private set
			{
				this._anyOf = value;
			}
		}

		public _JsonSchemaAnyOfDescription(List<IJsonSchemaDescription> anyOf)
		{
			this.anyOf = anyOf;
		}
	}
}
