/*
 * Finds the largest or smallest bound value by folding the items with a pairwise step that keeps
 * the current winner. The two shared instances differ only in their callback, which returns true
 * when the incoming value should replace the current one. Dates are turned into numbers first.
 * Mixed kinds follow fixed rules: for example, a number or boolean replaces a current value of
 * another kind, and some non-numeric kinds turn the result into NaN.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _CompareAggregate : IAggregate
	{
		static IAggregate _maxAggregate;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IAggregate _getMaxAggregate()
		{
			if(_maxAggregate == null)
			{
				// For Max, a < b means the incoming b is larger, so it replaces a; for example, 3
				// followed by 7 keeps 7.
				_maxAggregate = new _CompareAggregate((a, b) => a < b);
			}
			return _maxAggregate;
		}

		static IAggregate _minAggregate;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IAggregate _getMinAggregate()
		{
			if (_minAggregate == null)
			{
				// For Min the test is reversed, so 7 followed by 3 keeps 3.
				_minAggregate = new _CompareAggregate((a, b) => a > b);
			}
			return _minAggregate;
		}

		readonly AggregateCompareCallback _compareCallback;
		public _CompareAggregate(AggregateCompareCallback compareCallback)
		{
			_compareCallback = compareCallback;
		}

		public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
		{
			// The fold starts from null, so the first non-null value becomes the result unchanged;
			// if no value is non-null, the result stays null.
			return _AggregateUtility._reduce<DataValueType>(items, binding, _reduce, null);
		}

		DataValueType _reduce(DataValueType a, DataValueType b)
		{
			// A null item is skipped and never resets the current result.
			if(b == null)
			{
				return a;
			}
			DataValueType dateToNumberB = b;
			// A date is compared as its numeric timestamp, so when a date wins, the result is a
			// number rather than a date.
			if(_DataValueTypeUtility._isDate(b))
			{
				dateToNumberB = _DataValueTypeUtility._fromNumberOrNull(_DataValueTypeUtility._toDate(b).valueOf());
			}
			var aType = Functions.TypeOf(a);
			var bType = Functions.TypeOf(dateToNumberB);
			if(a == null)
			{
				return dateToNumberB;
			}
			// A boolean result is replaced only by a boolean or number that passes the comparison
			// or the NaN test on a; any other kind keeps the boolean.
			if(aType == "boolean")
			{
				if (bType == "boolean" || bType == "number")
				{
					if (Functions.isNaN((double)a) ||
						_compareCallback(a, dateToNumberB))
					{
						return dateToNumberB;
					}
				}
				return a;
			}
			if (aType == "number")
			{
				// Against a boolean, the current number is treated as 1 when truthy and 0
				// otherwise, and the boolean wins if it passes the comparison with that value or
				// equals it.
				if(bType == "boolean")
				{
					if (_DataValueTypeUtility._toBool(a))
					{
						if (_compareCallback(1, dateToNumberB) ||
							1 == dateToNumberB)
						{
							return dateToNumberB;
						}
						return a;
					}
					else
					{
						if (_compareCallback(0, dateToNumberB) ||
							0 == dateToNumberB)
						{
							return dateToNumberB;
						}
						return a;
					}
				}
				else if (bType == "number")
				{
					if (_compareCallback(a, dateToNumberB))
					{
						return dateToNumberB;
					}
				}
				return a;
			}
			if (aType == "string" && bType == "string")
			{
				if (_compareCallback(a, dateToNumberB))
				{
					return dateToNumberB;
				}
				return a;
			}
			// Here a is neither boolean nor number, and the two are not both strings, so a number
			// or boolean b replaces a outright.
			if (bType == "number" || bType == "boolean")
			{
				return dateToNumberB;
			}
			// A string or one of the listed kinds, met against such an a, makes the result NaN.
			if (bType == "string" || bType == "DateConstructor" || bType == "UnknownType1" || bType == "UnknownType2")
			{
				return (DataValueType)double.NaN;
			}
			return a;
		}
	}
}
