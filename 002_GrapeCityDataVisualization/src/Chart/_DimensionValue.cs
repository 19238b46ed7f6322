/*
 * One value of a dimension: a raw value, its key values and optional aggregate values. Its number
 * comes from an override set through _updatevalue. Without one, the number is derived again from
 * the raw value on every call.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
	public class _DimensionValue:IDimensionValue {
		public double?_value() {
			// A stored null counts as no override, so _updatevalue(null) makes _value fall back to
			// the raw value.
			if (_cachedValue.HasValue) {
				return _cachedValue;
			}
			return _getValueByRawValue(rawValue);
		}
		public void _updatevalue(double?value) {
			_cachedValue=value;
		}

		/// <summary>
		/// Yields null, the Date's valueOf number, 1 or 0, or the raw value cast to a nullable
		/// double, depending on which check on the raw value passes first.
		/// </summary>
		protected double?_getValueByRawValue(DataValueType rawValue) {
			if (bc.g(rawValue)) {
				return null;
			}
			if (bc.e(rawValue)) {
				return((Date)rawValue).valueOf();
			}
			else if (bc.d(rawValue)) {
				return bc.h(rawValue)?1:0;
			}
			return(double?)rawValue;
		}

		double?_cachedValue;

		_Map<string,DataValueType>_aggregateValues;
		DataValueType _rawValue;public DataValueType rawValue {
			get {
				return _rawValue;
			}
			private set {
				_rawValue=value;
			}
		}

		List<DataValueType>_keyValues;public List<DataValueType>_keys {
			get {
				return _keyValues;
			}
			private set {
				_keyValues=value;
			}
		}

		public _DimensionValue(DataValueType rawValue,List<DataValueType>keys=null,_Map<string,DataValueType>aggregateValues=null) {
			this.rawValue=rawValue;
			this._keys=keys==null?new List<DataValueType>():keys;
			_aggregateValues=aggregateValues;
		}

		public DataValueType _getTokenValue(string fieldName,Aggregate aggregate) {
			if (_aggregateValues!=null) {
				// Keys are the aggregate's string form, a dash, then the field name; a missing map
				// or entry gives null.
				var name=_EnumUtility._toStringFromAggregate(aggregate)+"-"+fieldName;
				var value=_aggregateValues._get(name);
				if (value!=null) {
					return value;
				}
			}
			return null;
		}
	}
}
