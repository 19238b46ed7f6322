/*
 * Folds a possibly nested list of items into one accumulated value: the callback receives the
 * running value and each leaf item's value.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public partial class _AggregateUtility
	{
		/// <summary>
		/// Nested arrays are walked depth-first in order, so [1, [2, 3]] feeds 1, 2, 3 to the
		/// callback. An empty list returns initialValue unchanged.
		/// </summary>
		public static T _reduce<T>(System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding, AggregateReduceCallback<T> callback, T initialValue)
		{
			for (int index = 0; index < items.Count; index = checked(index + 1))
			{
				object item = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<object>(items, index);
				if (GrapeCity.DataVisualization.TypeScript.Array.isArray(item))
				{
					initialValue = GrapeCity.DataVisualization.Chart._AggregateUtility._reduce<T>(GrapeCity.DataVisualization.TypeScript.Extensions.asArray<object>(item), binding, callback, initialValue);
				}
				else
				{
					// With a binding, the value is read through it; without one, the raw item goes
					// through bc.a.
					GrapeCity.DataVisualization.Options.DataValueType value = binding == null ? bc.a(item) : binding._getValue(item);
					initialValue = callback(initialValue, value);
				}
			}
			return initialValue;
		}
	}
}
