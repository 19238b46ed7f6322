/*
 * Schema description for an array: item descriptions plus optional minimum and maximum item
 * counts, with a fixed type string. All four values are set once in the constructor, and the
 * counts default to null. No check ties minItems to maxItems or to the items list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _JsonSchemaArrayDescription : IJsonSchemaArrayDescription
	{
		private string _type;
		public string type
		{
			get
			{
				return this._type;
			}
			private set
			{
				this._type = value;
			}
		}

		private List<IJsonSchemaDescription> _items;
		public List<IJsonSchemaDescription> items
		{
			get
			{
				return this._items;
			}
			private set
			{
				this._items = value;
			}
		}

		private double? _minItems;
		public double? minItems
		{
			get
			{
				return this._minItems;
			}
			private set
			{
				this._minItems = value;
			}
		}

		private double? _maxItems;
		public double? maxItems
		{
			get
			{
				return this._maxItems;
			}
			private set
			{
				this._maxItems = value;
			}
		}

		public _JsonSchemaArrayDescription(List<IJsonSchemaDescription> items, double? minItems = default, double? maxItems = default)
		{
			this.type = "";
			this.minItems = minItems;
			this.maxItems = maxItems;
			this.items = items;
		}
	}
}
