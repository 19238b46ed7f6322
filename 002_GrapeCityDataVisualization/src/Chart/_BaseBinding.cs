/*
 * Reads a value out of an object by following a sequence of path segments, and writes a value at
 * the end of such a sequence. Subclasses decide how the path string is split, how the final value
 * converts to T, and what a segment that cannot be resolved yields. _getValue feeds each segment's
 * result into the next through _getValueFromPath and then converts it. _setValue walks every
 * segment except the last, then assigns the last one by name on the object it reached. Plain
 * objects are read by property name, and arrays by numeric index or by "length".
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseBinding<T> : IBinding<T>
    {
        /// <summary>
        /// Segments are produced once in the constructor and are read in order by both _getValue
        /// and _setValue; the constructor calls the abstract _splitPath before the subclass
        /// constructor body has run.
        /// </summary>
        protected List<string> _paths;

        public _BaseBinding(string path)
        {
            _paths = _splitPath(path);
        }

        protected abstract List<string> _splitPath(string path);

        protected abstract T _convert(object value);

        /// <summary>
        /// Null, non-object values and plain objects lacking the property all go to the subclass's
        /// unsupported-path handler. Arrays are indexed, and objects that have the property are
        /// read directly.
        /// </summary>
        protected virtual object _getValueFromPath(object obj, string path)
        {
            if (obj == null)
            {
                return _getValueFromUnsupportedPath(obj, path);
            }
            if (Functions.TypeOf(obj) == "object")
            {
                if (!Array.isArray(obj))
                {
                    if (_Utility._hasProperty(obj, path, true))
                    {
                        return _getInstancetPropertyValue(obj, path);
                    }
                    else
                    {
                        return _getValueFromUnsupportedPath(obj, path);
                    }
                }
                else
                {
                    // On an array, "length" reads the array's own property instead of being parsed
                    // as an index.
                    if (path == "length")
                    {
                        return _getInstancetPropertyValue(obj, path);
                    }
                    // A bracketed segment such as "[3]" becomes "3" before parsing; strings of two
                    // characters or fewer are left as they are.
                    if (path.Length > 2)
                    {
                        if (path.charAt(0) == "[")
                        {
                            if (path.charAt(path.Length - 1) == "]")
                            {
                                path = path.substring(1, path.Length - 1);
                            }
                        }
                    }
                    var index = Functions.parseInt(path);
                    if (Functions.isNaN(index))
                    {
                        return _getValueFromUnsupportedPath(obj, path);
                    }
                    var array = obj.asArray<object>();
                    // An index outside the array gives null rather than going to the
                    // unsupported-path handler, so any later segment then receives null.
                    if (index < 0 || index >= array.Count)
                    {
                        return null;
                    }
                    return array.get(index);
                }
            }
            else
            {
                return _getValueFromUnsupportedPath(obj, path);
            }
        }


        protected abstract object _getValueFromUnsupportedPath(object obj, string path);

        /// <summary>
        /// Always returns null, so in _setValue any intermediate segment that cannot be resolved
        /// ends the write without creating anything.
        /// </summary>
        protected object _createUnknownPropertyObject(object obj, string path)
        {
            return null;
        }

        protected void _setUnknownPropertyValue(object obj, string path, T value)
        {
            _Utility._setPropertyValue(obj, path, value);
        }

        protected object _getInstancetPropertyValue(object instance, string propName)
        {
            return _Utility._getPropertyValue(instance, propName);
        }

        protected void _setInstancePropertyName(object instance, string propName, object value)
        {
            _Utility._setPropertyValue(instance, propName, value);
        }

        /// <summary>
        /// With segments ["items", "[0]", "name"], obj becomes obj.items, then its first element,
        /// then that element's name, and only that final value is converted. With no segments, obj
        /// itself is converted.
        /// </summary>
        public T _getValue(object obj)
        {
            if (_paths.Count > 0)
            {
                for (int i = 0, n = _paths.Count; i < n; i++)
                {
                    var path = _paths[i];
                    obj = _getValueFromPath(obj, path);
                }
            }
            return _convert(obj);
        }

        /// <summary>
        /// Does nothing when there are no segments. With one segment, the loop is skipped and the
        /// value is assigned directly on obj.
        /// </summary>
        public void _setValue(object obj, T value)
        {
            if (_paths.Count > 0)
            {
                for (int i = 0, n = _paths.Count - 1; i < n; i++)
                {
                    var path = _paths[i];
                    if (Functions.TypeOf(obj) == "object")
                    {
                        if (Array.isArray(obj))
                        {
                            if (path.Length > 2)
                            {
                                if (path.charAt(0) == "[")
                                {
                                    if (path.charAt(path.Length - 1) == "]")
                                    {
                                        path = path.substring(1, path.Length - 1);
                                    }
                                }
                            }
                            var index = Functions.parseInt(path);
                            if (Functions.isNaN(index))
                            {
                                obj = _createUnknownPropertyObject(obj, path);
                                if (obj == null)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                obj = obj.asArray<object>().get(index);
                            }
                        }
                        else
                        {
                            if (_Utility._hasProperty(obj, path, true))
                            {
                                // An existing property is read through the same routine as in
                                // _getValue.
                                obj = _getValueFromPath(obj, path);
                            }
                            else
                            {
                                obj = _createUnknownPropertyObject(obj, path);
                                if (obj == null)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        obj = _createUnknownPropertyObject(obj, path);
                        if (obj == null)
                        {
                            return;
                        }
                    }
                }
                // The final assignment happens only when the walk ended on a non-null object; a
                // primitive or null target is silently ignored.
                if (obj != null)
                {
                    if (Functions.TypeOf(obj) == "object")
                    {
                        var name = _paths[_paths.Count - 1];
                        // If the property exists it is set directly; otherwise
                        // _setUnknownPropertyValue sets it, which here also goes through
                        // _Utility._setPropertyValue.
                        if (_Utility._hasProperty(obj, name, true))
                        {
                            _Utility._setPropertyValue(obj, name, value);
                        }
                        else
                        {
                            _setUnknownPropertyValue(obj, name, value);
                        }
                    }
                }
            }
        }
    }


}
