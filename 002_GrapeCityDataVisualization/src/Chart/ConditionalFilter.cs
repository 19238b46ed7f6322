/*
 * Abstract base for filters that take a list and return a filtered list of the same element type.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class ConditionalFilter<T> : IArrayFilter<T>
	{
		public abstract List<T> _filter(List<T> arr);
	}
}
