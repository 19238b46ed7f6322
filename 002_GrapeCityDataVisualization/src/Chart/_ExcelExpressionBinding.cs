/*
 * Resolves binding paths against chart data, with a two-step mode for list lookups. Normal lookups
 * go through the base binding. When the special "__IGNORED_BINDING__" path is read on an object
 * that converts to a point or plot model, the next lookup treats its object as a list, and either
 * indexes it or collects a property from each element. Any other call clears that mode, so it
 * normally lasts for one following lookup.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelExpressionBinding : _BaseBinding<object>
    {
        public _ExcelExpressionBinding(string path) : base(path)
        {
        }

        private bool _isDone = false;

        /// <summary>
        /// A null path splits into an empty segment list rather than failing.
        /// </summary>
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

        /// <summary>
        /// Paths the base binding cannot resolve yield Undefined instead of an error.
        /// </summary>
        protected override object _getValueFromUnsupportedPath(object obj, string path)
        {
            return _NativeExtension.Undefined;
        }

        protected override object _getValueFromPath(object obj, string path)
        {
            object value;
            if (_isDone)
            {
                value = _getValueFromPathArray(GrapeCity.DataVisualization.TypeScript.Extensions.asArray<object>(obj), path);
            }
            else
            {
                value = base._getValueFromPath(obj, path);
            }

            if (path == "__IGNORED_BINDING__")
            {
                if (obj is IQueryInterface)
                {
                    var shapes = obj as IQueryInterface;
                    _isDone = _ViewModelUtility._toPointModel(shapes) != null ||
                              _ViewModelUtility._toPlotModel(shapes) != null;
                    return value;
                }
            }

            // Resetting here also ends the list mode after a lookup of any other path, or of the
            // special path on an object without IQueryInterface.
            _isDone = false;
            return value;
        }

        private object _getValueFromPathArray(List<object> array, string path)
        {
            // Example: path "2" returns the third element. A path such as "name" returns a new
            // list of the non-null values that _getPropertyValue finds under that name on each
            // element.
            double? pathIndex = _parseIndexPath(path);
            if (pathIndex == null)
            {
                var excelArray = new List<object>();
                foreach (var node in array)
                {
                    var propValue = _Utility._getPropertyValue(node, path);
                    if (propValue != null)
                    {
                         excelArray.push(propValue);
                    }
                }
                return excelArray;
            }

            return array.get((double)pathIndex);
        }

        private double? _parseIndexPath(string indexString)
        {
            if (indexString != null)
            {
                var value = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(indexString);
                // Only non-negative whole numbers count as indexes. "-1", "1.5" and non-numeric
                // text give null and fall back to collecting the property.
                if (GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value) == false &&
                    value >= 0 && _Utility._isInteger(value))
                {
                    return value;
                }
            }
            return null;
        }
    }
}
