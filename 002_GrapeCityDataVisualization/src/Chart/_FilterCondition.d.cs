/*
 * Holds a group of filter conditions joined by an operator string, both kept exactly as passed to
 * the constructor.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _FilterConditions : IFilterConditions
	{
		public _FilterConditions(string oper, List<IFilterCondition> conditions)
		{
			this._operator = oper;
			this._conditions = conditions;
		}

		public string _operator { get; private set; }
		public List<IFilterCondition> _conditions { get; private set; }
	}
}
