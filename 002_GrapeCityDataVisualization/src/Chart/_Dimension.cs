/*
 * A named dimension tied to its definition, holding an ordered list of values that callers add to
 * and remove from.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart {
	public class _Dimension:IDimension {
		readonly IDimensionDefinition _definition;
		public _Dimension(IDimensionDefinition definition,string name) {
			_definition=definition;
			_values=new List<IDimensionValue>();
			_name=name;
		}
		public void _addValue(IDimensionValue value) {
			_values.push(value);
		}
		/// <summary>
		/// Removes only the first matching entry and reports whether one was found.
		/// </summary>
		public bool _removeValue(IDimensionValue value) {
			var index=_values.indexOf(value);
			if (index>=0) {
				_values.splice(index,1);
				return true;
			}
			return false;
		}
		string _dimensionName;public string _name {
			get {
				return _dimensionName;
			}
			private set {
				_dimensionName=value;
			}
		}

		public IDimensionDefinition _getDefinition() {
			return _definition;
		}

		/// <summary>
		/// Returns the live list, so adds and removes show through it.
		/// </summary>
		readonly List<IDimensionValue>_values;public List<IDimensionValue>_dimensionValues() {
			return _values;
		}
	}
}
