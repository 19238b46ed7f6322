/*
 * Wraps one raw data value with its keys and optional precomputed aggregates, and turns the raw
 * value into a number. _value prefers an override set through _updatevalue; otherwise it converts:
 * strings give null, dates their valueOf result, booleans 1 or 0, and anything else a cast to
 * double?.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DimensionValue : IDimensionValue
	{
		private double? _updatedValue;
		private _Map<string, DataValueType> _aggregateValues;

		public DataValueType rawValue { get; private set; }
		public List<DataValueType> _keys { get; private set; }

		public DataValueType _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Aggregate aggregate)
		{
			if (this._aggregateValues != null)
			{
				// Aggregates are looked up by a key built from the field and the aggregate kind; a
				// missing map or a missing entry yields null.
				var aggregatedValue = this._aggregateValues._get(_QueryUtility._buildAggregateFieldKey(dataFieldDefinition._getDataField(), aggregate));
				if (aggregatedValue != null)
				{
					return aggregatedValue;
				}
			}

			return null;
		}

		public double? _value()
		{
			if (this._updatedValue != null)
			{
				return this._updatedValue;
			}
			return this._getValueByRawValue(rawValue);
		}

		public void _updatevalue(double? value)
		{
			// Passing null clears the override, so _value falls back to converting rawValue.
			this._updatedValue = value;
		}

		protected double? _getValueByRawValue(DataValueType rawValue)
		{
			if (_DataValueTypeUtility._isString(rawValue))
			{
				return null;
			}
			else if (_DataValueTypeUtility._isDate(rawValue))
			{
				return ((Date)rawValue).valueOf();
			}
			else if (_DataValueTypeUtility._isBoolean(rawValue))
			{
				return _DataValueTypeUtility._toBool(rawValue) ? 1 : 0;
			}
			else
			{
				return (double?)rawValue;
			}
		}

		public _DimensionValue(DataValueType rawValue, List<DataValueType> keys = null, _Map<string, DataValueType> aggregateValues = null)
		{
			this.rawValue = rawValue;
			// A null keys argument becomes an empty list, so _keys is never null.
			this._keys = keys != null ? keys : new List<DataValueType>();
			this._aggregateValues = aggregateValues;
		}
	}
}
