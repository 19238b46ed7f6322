/*
 * Resolves binding paths for expressions: paths are split with escape-aware slicing and values
 * pass through unchanged. A flag carried between path steps affects the step after a Value
 * segment. When that segment was read from an object that answers text or value, the next step
 * treats its input as a list. A numeric segment then indexes the list, and any other segment
 * collects that property from each element.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelExpressionBinding : _BaseBinding<object>
    {
        /// <summary>
        /// Each path step sets this flag for the next one, so the steps of one binding must be
        /// resolved in path order.
        /// </summary>
        bool _isObjArray;

        public _ExcelExpressionBinding(string path) : base(path)
        {
            this._isObjArray = false;
        }

        protected override List<string> _splitPath(string path)
        {
            if (path != null)
            {
                return _EscapedCharacterStringUtility.slicePathArray(path);
            }

            return new List<string>();
        }

        protected override object _convert(object value)
        {
            return value;
        }

        protected override object _getValueFromUnsupportedPath(object obj, string path)
        {
            return _NativeExtension.Undefined;
        }

        protected override object _getValueFromPath(object obj, string path)
        {
            object result;
            if (this._isObjArray)
            {
                result = this.__getValueFromPath(Extensions.asArray<object>(obj), path);
            }
            else
            {
                result = base._getValueFromPath(obj, path);
            }

            // The flag depends on the object that held Value, not on the value read. For example,
            // for path Value then 2, the first step reads Value and sets the flag, and the next
            // step returns element 2 of that result. Any other step clears the flag.
            if (path == "Value" && obj is IQueryInterface)
            {
                IQueryInterface attchableObj = obj as IQueryInterface;
                this._isObjArray = attchableObj.queryInterface("text") != null || attchableObj.queryInterface("value") != null;
            }
            else
            {
                this._isObjArray = false;
            }

            return result;
        }

        object __getValueFromPath(List<object> objs, string path)
        {
            double? index = this._getValueFromPathAsIndex(path);
            if (!(index.HasValue))
            {
                List<object> ret = new List<object>();
                foreach (var it in objs)
                {
                    object v = _Utility._getPropertyValue(it, path);
                    // Null property values are left out, so the result can be shorter than the
                    // input list.
                    if (v != null)
                    {
                        ret.push(new object[] {v}
                        );
                    }
                }

                return ret;
            }

            return objs.get(index);
        }

        double? _getValueFromPathAsIndex(string path)
        {
            if (path != null)
            {
                double num = Functions.ToNumber(path);
                // Example: "3" gives 3, while "-1", "1.5" and "abc" give null, so those segments
                // fall back to the per-element property lookup.
                if (!(Functions.isNaN(num)) && num >= (0))
                {
                    if (_Utility._isInteger(num))
                    {
                        return num;
                    }
                }
            }

            return null;
        }
    }
}
