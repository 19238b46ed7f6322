/*
 * Holds a filter as a name plus a logical operator that joins a list of filter conditions. All
 * three are set once by the constructor and read through public getters. Two shared instances,
 * each with an empty name, the "and" operator and no conditions, serve as the starting value
 * filter and category filter.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _FilterDefinition : IFilterDefinition
    {
        private string _mname;
        public string _name { get => _mname; private set => _mname = value; }
        private string _moperator;
        public string _operator { get => _moperator; private set => _moperator = value; }
        private List<IFilterCondition> _mconditions;
        public List<IFilterCondition> _conditions { get => _mconditions; private set => _mconditions = value; }
        public _FilterDefinition(string name, string oper, List<IFilterCondition> conditions)
        {
            _name = name;
            _conditions = conditions;
            _operator = oper;
        }
        /// <summary>
        /// Each shared default owns a mutable list, so a condition added through its _conditions
        /// getter is seen by every user of that instance.
        /// </summary>
        public static readonly _FilterDefinition _valueFilter = new _FilterDefinition("", "and", new List<IFilterCondition>());
        public static readonly _FilterDefinition _categoryFilter = new _FilterDefinition("", "and", new List<IFilterCondition>());
    }
}
