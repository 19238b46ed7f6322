/*
 * Holds a named dimension: a definition fixed at construction plus a growing list of values.
 * Values are added and removed by reference, and _dimensionValues hands out the live list itself,
 * so callers see later changes.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _Dimension : IDimension
	{
		private readonly IDimensionDefinition _definition;
		private readonly List<IDimensionValue> _values;

		public _Dimension(IDimensionDefinition definition, string name)
		{
			this._definition = definition;
			this._name = name;

			this._values = new List<IDimensionValue>();
		}

		public void _addValue(IDimensionValue value)
		{
			this._values.push(value);
		}

		public bool _removeValue(IDimensionValue value)
		{
			// Returns false and leaves the list as it was when indexOf gives a negative index.
			if (this._values.indexOf(value) is var index && index >= 0)
			{
				this._values.splice(index, 1);
				return true;
			}
			return false;
		}

		// implements IDimension
		public string _name { get; private set; }

		public IDimensionDefinition _getDefinition()
		{
			return this._definition;
		}

		public List<IDimensionValue> _dimensionValues()
		{
			return this._values;
		}
	}
}
