/*
 * Collects the data items that share one set of group-field values and reduces them to a single
 * output row. Callers _append items with their source index. _aggregate then copies the group
 * values and adds one aggregated value per option, and _isDuplicate tells whether another set of
 * group values names this same group.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using dt=GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DataItemsGroup
	{
		private readonly Dictionary<string, DataValueType> _groupfields;
		private readonly List<object> _items;
		/// <summary>
		/// An index of -1 with a null item marks that nothing has been appended yet.
		/// </summary>
		private int _beginIndex;
		private object _startItem;
		private int _endIndex;
		private object _endItem;

		public _DataItemsGroup(Dictionary<string, DataValueType> groupfields)
		{
			_groupfields = groupfields;
			_items = new List<object>();
			_beginIndex = -1;
			_startItem = null;
			_endIndex = -1;
			_endItem = null;
		}

		public object _getStartItem()
		{
			return _startItem;
		}

		public object _getEndItem()
		{
			return _endItem;
		}

		/// <summary>
		/// Start is the first item appended, and end is the item with the highest index so far.
		/// Example: indices 5, 3 and 8 give start 5 and end 8.
		/// </summary>
		public void _append(object item, int index)
		{
			_items.push(item);
			if(_beginIndex == -1)
			{
				_beginIndex = index;
				_startItem = item;
			}
			if(_endIndex == -1 || index > _endIndex)
			{
				_endIndex = index;
				_endItem = item;
			}
		}

		public Dictionary<string, DataValueType> _aggregate(List<IAggregateOption> aggrateOptions)
		{
			var output = new Dictionary<string, DataValueType>();

			foreach (var field in _Utility._getPropertyNames(_groupfields, true))
			{
				output[field] = _groupfields[field];
			}

			if (aggrateOptions == null || aggrateOptions.Count == 0)
				return output;

			foreach (var option in aggrateOptions)
			{
				if (option == null)
					continue;

				string field = option.field;

				var dataItemBinding = new _DataItemBinding(field);
				var value = _DefaultAggregator._defaultAggregator._aggregate(option.op, _items, dataItemBinding);
				// The result is stored under outputAs when one is given. A name already used by a
				// group field or an earlier option raises Configuration_0004.
				field = option.outputAs != null ? option.outputAs : field;

				if (field != null)
				{
					if (!_Utility._hasProperty(output, field, false))
						output[field] = value;
					else
						throw new RuntimeError(ErrorCode.Configuration_0004, field, dt.String.repeat("fields ", 10));
				}

			}
			return output;
		}

		public bool _isDuplicate(Dictionary<string, DataValueType> groupfields)
		{
			// Only this group's keys are compared, so extra keys in groupfields are ignored, and
			// two empty key sets count as the same group.
			var fields = _Utility._getPropertyNames(_groupfields, true);

			if (fields.Count == 0)
			{
				if (_Utility._getPropertyNames(groupfields, true).Count == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			foreach (string key in fields)
			{
				var b1 = DictionaryExtension.get(_groupfields, key);

				var b2 = DictionaryExtension.get(groupfields, key);

				if (b1 == null)
				{
					if (b2 == null)
					{
						continue;
					}
					return false;
				}

				if (b1 != b2)
				{
					// Date values that differ under != still match when their string forms are
					// equal.
					if (b2 != null && b1.Value is Date && b2.Value is Date)
					{
						if (b1.toString() == b2.toString())
						{
							continue;
						}
					}
					return false;
				}

			}
			return true;
		}
	}
}
