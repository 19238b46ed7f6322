/*
 * Narrows a slice set to the items that satisfy a tree of filter conditions. _filter tests each
 * index of the slice against the stored definition and builds a new _ItemsDataSlices over the same
 * source from the indexes that pass. The condition overload of _apply walks nested "and"/"or"
 * groups, and the field overload looks up the operator in the shared _ItemsFilterFunctions
 * registry and tests the item's field value against the expected value. A condition that cannot be
 * evaluated yields null, and an item whose result is null is kept.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsDataSlicesConditionsFilter
    {
        private readonly IFilterDefinition _filterDefinition;

        public _ItemsDataSlicesConditionsFilter(IFilterDefinition filterDefinition)
        {
            this._filterDefinition = filterDefinition;
        }

        public IItemsDataSlices _filter(IItemsDataSlices dataSlices)
        {
            if (_filterDefinition != null)
            {
                // Each index points into the source's _items list, so the kept indexes stay valid
                // for the new slice set built on the same source.
                var indexes = ArrayExtension.filter(ArrayExtension.slice(dataSlices._indexes), (a) =>
                {
                    var result = _apply(this._filterDefinition, (object)dataSlices._itemsDataSource._items[a]);
                    if (result != null)
                    {
                        return result.Value;
                    }
                    // A null result means no condition could be evaluated, so the item passes
                    // instead of being dropped.
                    return true;
                });

                return new _ItemsDataSlices(dataSlices._itemsDataSource, indexes);
            }
            return dataSlices;
        }

        private bool? _apply(IFilterCondition filterCondition, object item)
        {
            if (filterCondition is IFilterConditions)
            {
                var conditions = filterCondition as IFilterConditions;
                // An empty group returns null, so on its own it keeps every item.
                if (conditions._conditions.Count == 0)
                {
                    return null;
                }
                // A group with any operator other than "or" or "and" yields null, so its children
                // are ignored.
                if (conditions._operator == "or" || filterCondition._operator == "and")
                {
                    // bool1 holds the last non-null child result: "or" stops at the first true and
                    // "and" at the first false, so "and" over [true, null, false] gives false and
                    // "or" over [false, null] gives false. Children that return null are skipped,
                    // and if all of them do, the group is null.
                    bool? bool1 = null;
                    foreach (var condition in conditions._conditions)
                    {
                        var bool2 = this._apply(condition, item);
                        if (bool2 != null)
                        {
                            bool1 = bool2;
                            if (conditions._operator == "or")
                            {
                                if (bool1 == true)
                                    break;
                            }
                            if (conditions._operator == "and")
                            {
                                if (bool1 == false)
                                    break;
                            }
                        }
                    }
                    return bool1;
                }
                return null;
            }
            if (filterCondition is IFieldFilterCondition)
            {
                var fieldCondition = filterCondition as IFieldFilterCondition;
                return this._apply(fieldCondition, item);
            }
            return null;
        }

        /// <summary>
        /// Returns null when the operator has no registered function or the function rejects the
        /// expected value, so such conditions keep the item.
        /// </summary>
        private bool? _apply(IFieldFilterCondition filterDefinition, object item)
        {
            var expected = filterDefinition._value;
            var actual = _DataSourceUtility._dataValue(item, filterDefinition._dataField._getName());
            var filterFunction = _ItemsFilterFunctions._getDefaultFilterFunctions()._getFilterFunction(filterDefinition._operator);

            if (filterFunction != null)
            {
                if (filterFunction.isValidateValue(expected))
                {
                    return filterFunction.filter(actual, expected, filterDefinition._config);
                }
            }
            return null;
        }
    }
}
