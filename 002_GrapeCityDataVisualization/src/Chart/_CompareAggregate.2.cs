/*
 * Finds the maximum or minimum of the bound values. One comparison rule, supplied as a callback,
 * drives a single reduce pass. Mixed value types are settled by fixed type rules, and dates are
 * compared by their valueOf results.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _CompareAggregate : IAggregate
	{
		/// <summary>
		/// Returns true when the candidate should replace the current best.
		/// </summary>
		private readonly AggregateCompareCallback compareCallback;
		public _CompareAggregate(AggregateCompareCallback compareCallback)
		{
			this.compareCallback = compareCallback;
		}
		public GrapeCity.DataVisualization.Options.DataValueType _aggregate(System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding)
		{
			// The reduce starts from null, so an empty list, or one whose values are all null,
			// yields null.
			return GrapeCity.DataVisualization.Chart._AggregateUtility._reduce<GrapeCity.DataVisualization.Options.DataValueType>(items, binding, new AggregateReduceCallback<GrapeCity.DataVisualization.Options.DataValueType>(this.compare), null);
		}
		/// <summary>
		/// For max, the candidate wins when current &lt; candidate. Example: 3, null, 7, 5 becomes
		/// null→3, skip, 3&lt;7→7, 7&lt;5 false, so the result is 7.
		/// </summary>
		public static readonly GrapeCity.DataVisualization.Chart._CompareAggregate _maxAggregate = new GrapeCity.DataVisualization.Chart._CompareAggregate(new AggregateCompareCallback((GrapeCity.DataVisualization.Options.DataValueType left, GrapeCity.DataVisualization.Options.DataValueType right) => 
		{
			return left < right;
		}));
		/// <summary>
		/// For min, the candidate wins when current &gt; candidate.
		/// </summary>
		public static readonly GrapeCity.DataVisualization.Chart._CompareAggregate _minAggregate = new GrapeCity.DataVisualization.Chart._CompareAggregate(new AggregateCompareCallback((GrapeCity.DataVisualization.Options.DataValueType left, GrapeCity.DataVisualization.Options.DataValueType right) => 
		{
			return left > right;
		}));
		private GrapeCity.DataVisualization.Options.DataValueType compare(GrapeCity.DataVisualization.Options.DataValueType current, GrapeCity.DataVisualization.Options.DataValueType item)
		{
			// Null values are skipped and never replace the current result.
			if (item == null)
			{
				return current;
			}
			GrapeCity.DataVisualization.Options.DataValueType value = item;
			if (item.Value is GrapeCity.DataVisualization.TypeScript.Date)
			{
				value = (GrapeCity.DataVisualization.Options.DataValueType)item.valueOf();
			}
			string currentType = GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(current);
			string valueType = GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(value);
			// The first non-null value becomes the starting result whatever its type.
			if (current == null)
			{
				return value;
			}
			if (currentType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_string))
			{
				// When the current result is a string, a string or number candidate replaces it if
				// the current value is NaN as a number or the callback prefers the candidate.
				if ((valueType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_string) || valueType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_number)) && (GrapeCity.DataVisualization.TypeScript.Functions.isNaN((double)current) || this.compareCallback(current, value)))
				{
					return value;
				}
			}
			else
			{
				if (currentType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_number))
				{
					if (valueType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_string))
					{
						// When a number is current and a string arrives, the string is compared
						// against 1 or 0 (chosen by bc.h on the current value), and a tie also
						// lets the string win.
						if (bc.h(current))
						{
							if (this.compareCallback((GrapeCity.DataVisualization.Options.DataValueType)1.0, value) || (GrapeCity.DataVisualization.Options.DataValueType)1.0 == value)
							{
								return value;
							}
						}
						else
						{
							if (this.compareCallback((GrapeCity.DataVisualization.Options.DataValueType)0.0, value) || (GrapeCity.DataVisualization.Options.DataValueType)0.0 == value)
							{
								return value;
							}
						}
					}
					else
					{
						// Number against number uses the callback directly.
						if (valueType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_number) && this.compareCallback(current, value))
						{
							return value;
						}
					}
				}
				else
				{
					// Booleans compete only with booleans. Otherwise a string or number candidate
					// displaces a current value of any other type.
					if (currentType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_boolean) && valueType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_boolean))
					{
						if (this.compareCallback(current, value))
						{
							return value;
						}
						return current;
					}
					if (valueType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_string) || valueType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_number))
					{
						return value;
					}
					if (valueType == GrapeCity.DataVisualization.TypeScript.Extensions.back(GrapeCity.DataVisualization.TypeScript.Extensions.types_boolean) || valueType == dt.j("", 59555) || valueType == dt.j("", 57815) || valueType == dt.j("", 60110))
					{
						// A boolean candidate, or one of three other listed types, meeting a
						// current value that is neither string, number nor boolean resets the
						// result to 0.
						return (GrapeCity.DataVisualization.Options.DataValueType)0.0;
					}
				}
			}
			return current;
		}
	}
}
