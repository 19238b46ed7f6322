/*
 * Filters a slice set by a named filter definition, using a small fixed set of per-item tests.
 * When a definition is set and the key list is not empty, each index is kept if _filter accepts
 * its item for the definition's name. The "matched" operator delegates to the category or value
 * filter given at construction, or otherwise checks that the field is not null. The "between"
 * operator uses _ItemsFilterBetween, and any other operator throws.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsDataSlicesFilter
    {
        private readonly List<string> _keys;
        private IFilterDefinition _filterDefinition;
        private readonly IFilter _categoryFilter;
        private readonly IFilter _valueFilter;

        public _ItemsDataSlicesFilter(IFilterDefinition filterDefinition, List<string> keys, IFilter categoryFilter, IFilter valueFilter)
        {
            this._filterDefinition = filterDefinition;
            this._keys = keys;
            this._categoryFilter = categoryFilter;
            this._valueFilter = valueFilter;
        }

        public IItemsDataSlices _filter(IItemsDataSlices dataSlices)
        {
            if (_filterDefinition != null)
            {
                // An empty key list skips filtering, so the input slice set is returned unchanged.
                if (this._keys.Count == 0)
                {
                    return dataSlices;
                }
                var indexes = ArrayExtension.filter(ArrayExtension.slice(dataSlices._indexes), (a) =>
                {
                    // The definition's _name is passed as the field name for both the value lookup
                    // and the delegated filters.
                    return this._filter(dataSlices._itemsDataSource._items[a], this._filterDefinition._name);
                });

                return new _ItemsDataSlices(dataSlices._itemsDataSource, indexes);
            }
            return dataSlices;
        }

        private bool _filter(object a, string b)
        {
            var value = _DataSourceUtility._dataValue(a, b);
            if (_filterDefinition._operator == "matched")
            {
                if (_filterDefinition._name == "value")
                {
                    return this._valueFilter.filter(a, b);
                }
                if (_filterDefinition._name == "category")
                {
                    return this._categoryFilter.filter(a, b);
                }
                // For names other than "value" and "category", an item is kept only when its field
                // has a non-null value.
                return value != null;
            }
            if (_filterDefinition._operator == "between")
            {
                return _ItemsFilterBetween._defaultFilter.filter(a, b);
            }
            // Any operator other than "matched" or "between" throws, so it stops the whole filter
            // pass rather than skipping the item.
            throw new RuntimeError(ErrorCode.CannotFindChart);
        }
    }

    /// <summary>
    /// Keeps an item when its field value is a number of zero or more, or when the value is not a
    /// number at all: -2 is dropped, while 0, 5 and text are kept.
    /// </summary>
    internal class _ItemsFilterBetween : IFilter, IQueryInterface
    {
        public bool filter(object a, string b)
        {
            var number = _DataSourceUtility._dataValue(a, b);
            if (_DataValueTypeUtility._isNumber(number))
            {
                return _DataValueTypeUtility._toNumber(number) >= 0;
            }
            return true;
        }

        /// <summary>
        /// Returns null for every interface name.
        /// </summary>
        public IQueryInterface queryInterface(string a)
        {
            return null;
        }

        public static _ItemsFilterBetween _defaultFilter = new _ItemsFilterBetween();
    }
}
