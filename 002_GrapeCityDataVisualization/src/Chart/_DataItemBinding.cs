/*
 * Binds a data item through a path that is never split into segments, and converts what it finds
 * to a DataValueType or null.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataItemBinding : _BaseBinding<DataValueType>
    {
        public _DataItemBinding(string path) : base(path)
        {
        }

        /// <summary>
        /// The whole path stays one segment, so "a.b" remains the single segment "a.b"; a null path
        /// gives an empty list.
        /// </summary>
        override protected List<string> _splitPath(string path)
        {
            return path != null ? new List<string> { path } : new List<string> { };
        }

        override protected DataValueType _convert(object value)
        {
            return _DataValueTypeUtility._toDataValueTypeOrNull(value);
        }

        /// <summary>
        /// Any path the base cannot resolve yields null.
        /// </summary>
        override protected object _getValueFromUnsupportedPath(object obj, string path)
        {
            return null;
        }
    }
}
