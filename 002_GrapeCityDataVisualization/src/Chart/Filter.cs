/*
 * Declares filter conditions as a tree, where each node has an operator. A field condition
 * compares a data field with a value under a config that can ignore case, and a conditions node
 * holds child conditions. A filter definition is a named conditions node. Separately, a built
 * filter tests a value against a key.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IFilterCondition
	{
		string _operator { get; }
	}

	public interface IFieldFilterCondition : IFilterCondition
	{
		IDataField _dataField { get; }
		DataValueType _value { get; }
		IFilterConfig _config { get; }
	}

	public interface IFilterConditions : IFilterCondition
	{
		List<IFilterCondition> _conditions { get; }
	}

	public interface IFilterConfig
	{
		bool _ignoreCase { get; }
	}

	public interface IFilterDefinition : IFilterConditions, IFilterCondition
	{
		string _name { get; }
	}

	public interface IFilter : IQueryInterface
	{
		bool filter(object value, string key);
	}

	public interface IFilterBuilder : IQueryInterface
	{
		IFilter build();
	}
}
