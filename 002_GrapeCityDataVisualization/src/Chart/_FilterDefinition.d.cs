/*
 * A named filter made of an operator string and its conditions, all fixed at construction.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _FilterDefinition : IFilterDefinition
	{
		/// <summary>
		/// Both shared instances have an empty name, "And" and an empty condition list; each list
		/// is one object shared by every reader of that static instance.
		/// </summary>
		public static readonly _FilterDefinition _valueFilter = new _FilterDefinition("", "And", new List<IFilterCondition>());
		public static readonly _FilterDefinition _categoryFilter = new _FilterDefinition("", "And", new List<IFilterCondition>());

		public _FilterDefinition(string name, string oper, List<IFilterCondition> conditions)
		{
			this._name = name;
			this._operator = oper;
			this._conditions = conditions;
		}

		public string _name { get; private set; }
		public string _operator { get; private set; }
		public List<IFilterCondition> _conditions { get; private set; }
	}
}
