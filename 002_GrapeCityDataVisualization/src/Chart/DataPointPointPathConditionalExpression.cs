/*
 * Declares parsed forms of a data-point path expression. A builder turns one expression string
 * into a list of parts. The part kinds declared here are a condition string, a numeric index and a
 * slice.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDataPointPointPathConditionalExpression: IDataPointPointPathExpression
	{
		string _condition { get; }
	}

	public interface IDataPointPointPathExpressionBuilder
	{
		List<IDataPointPointPathExpression> _build(string expression);
	}

	public interface IDataPointPointPathIndexExpression: IDataPointPointPathExpression
	{
		double _index { get; }
	}

	public interface IDataPointPointPathSliceExpression: IDataPointPointPathExpression
	{
		/// <summary>
		/// Each bound is nullable, so a slice can leave its start, end or step unset independently
		/// of the other two.
		/// </summary>
		Nullable<double> _start { get; }
		Nullable<double> _end { get; }
		Nullable<double> _step { get; }
	}
}
