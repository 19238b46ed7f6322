/*
 * Base for per-point data models built on data slices, carrying item values, extension values and
 * aggregate values. Its data index is the first slice index. Subclasses react to filter changes
 * through _onFilteredChanged. It answers only the "pointData" interface name.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {
	public abstract class _PointDataModel:_DataModel,IPointData,IQueryInterface,IPointDataModel,IDataModel,IModel {
		readonly Dictionary<string,DataValueType>_itemValues;
		public Dictionary<string,DataValueType>_item() {return _itemValues;}

		readonly Dictionary<string,DataValueType>_extends;
		public double _dataIndex {
			get {
				// With no slices there is no index, so NaN is returned instead of reading index 0.
				if (_dataSlices._getLength()==0) {
					return double.NaN;
				}
				return _dataSlices._indexes.@get(0);
			}
		}

		bool _isFiltered;
		public bool _filtered {
			get { return _isFiltered;}
			set {
				// Only a real change fires the hook; setting the same value again does nothing.
				if (_isFiltered!=value) {
					_isFiltered=value;
					_onFilteredChanged(value);
				}
			}
		}

		readonly _Map<string,DataValueType>_aggregateValues;public _PointDataModel(IDataSlices dataSlices,Dictionary<string,DataValueType>extendValues,_Map<string,DataValueType>aggregateValues):base(dataSlices) {
			this._itemValues=new Dictionary<string, DataValueType>();
			// _isFiltered is already false here, so the hook does not fire during construction.
			_filtered=false;
			_extends=extendValues;
			this._aggregateValues=aggregateValues==null?new _Map<string,DataValueType>():aggregateValues;
		}

		protected virtual void _onFilteredChanged(bool filtered) {
		}

		public DataValueType _getAggregateValue(IDataField dataField,Aggregate aggregate) {
			var name=_EnumUtility._toStringFromAggregate(aggregate)+"-"+dataField._name;
			// The key is the aggregate's string form, a dash and the field name.
			return _aggregateValues._has(name)?_aggregateValues._get(name):null;
		}
		public Dictionary<string,DataValueType> extends {
			get {
				return _extends;
			}
		}

		string _additionalKind;
		public string additionalKind {
			get {
				return _additionalKind;
			}
			set {
				_additionalKind=value;
			}
		}

		public virtual IQueryInterface queryInterface(string name) {
			return name=="pointData"?this:null;
		}
	}
}
