/*
 * Normalizes and checks a list of strings in a fixed order. It first drops null items, then maps
 * an empty list to null or a null list to empty, then checks the item count, and last removes
 * empty-string items. A count mismatch reports an error and returns null. Each empty item is
 * reported on its own and removed, and the remaining list is returned.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Common.Utilities;
using static GrapeCity.DataVisualization.Chart._GlobalFunctions;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.Enterprise.Data.Common;
using GrapeCity.Data;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StringArrayValidator : _BaseValidator<List<string>>
    {
        private readonly bool _emptyAsNull;

        private readonly bool _nullAsEmpty;

        private readonly bool _filterOutNullItem;

        private readonly bool _acceptEmptyItem;

        private readonly double? _expectedCount;

        /// <summary>
        /// By default null items are dropped, empty strings are accepted, neither null nor an empty
        /// list is replaced, and no count is enforced.
        /// </summary>
        public _StringArrayValidator(bool strictMode, bool emptyAsNull = false, bool nullAsEmpty = false, bool filterOutNullItem = true, bool acceptEmptyItem = true, double? expectedCount = null) : base(strictMode)
        {
            this._emptyAsNull = emptyAsNull;
            this._nullAsEmpty = nullAsEmpty;
            this._filterOutNullItem = filterOutNullItem;
            this._acceptEmptyItem = acceptEmptyItem;
            this._expectedCount = expectedCount;
        }

        public override List<string> validate(List<string> value, string propName, object instance)
        {
            var skipInvalidStringArray = value;

            if (this._filterOutNullItem)
            {
                if (skipInvalidStringArray != null && skipInvalidStringArray.Count > 0)
                {
                    skipInvalidStringArray = skipInvalidStringArray.filter(val => val != null);
                }
            }
            
            // Runs after null filtering, so a list of only nulls counts as empty: [null, null]
            // becomes null when both filterOutNullItem and emptyAsNull are set.
            if (this._emptyAsNull && skipInvalidStringArray != null && skipInvalidStringArray.Count == 0)
            {
                skipInvalidStringArray = null;
            }
            else if (this._nullAsEmpty && skipInvalidStringArray == null)
            {
                skipInvalidStringArray = new List<string>();
            }

            // The count is checked before empty items are removed. With acceptEmptyItem false and
            // expectedCount 2, ["a", ""] passes here and is then reduced to ["a"].
            if (this._expectedCount.HasValue && skipInvalidStringArray != null && skipInvalidStringArray.Count != (double)this._expectedCount)
            {
                this._processError<List<string>>(skipInvalidStringArray, propName, instance, ErrorCode._800316);
                return null;
            }

            if (!this._acceptEmptyItem && skipInvalidStringArray!=null && skipInvalidStringArray.Count > 0)
            {
                // Walking from the end keeps the indexes of items not yet visited valid while
                // splice removes entries.
                for (int i = skipInvalidStringArray.Count - 1; i >= 0; i--)
                {
                    if(skipInvalidStringArray.get(i) == "")
                    {
                        this._processError<string>(skipInvalidStringArray.get(i), propName, instance, ErrorCode._800316);
                        skipInvalidStringArray.splice(i, 1);
                    }
                }
            }
            return skipInvalidStringArray;
        }
    }
}
