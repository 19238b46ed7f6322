/*
 * Reads and writes values on objects by following a path that the subclass splits into segments.
 * _getValue passes each segment to _getValueFromPath and hands the final result to _convert. On an
 * array, a segment can be "length", an index, or an index in brackets. On other objects, a segment
 * is one of the object's own properties. Anything else goes to the subclass fallback. _setValue
 * walks every segment except the last, then assigns the last segment as a property on the object
 * it reached.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IBinding<out T>
    {
        T _getValue(object obj);
    }

    public abstract class _BaseBinding<T> : IBinding<T>
    {
        protected List<string> _paths;

        protected abstract List<string> _splitPath(string path);

        protected abstract T _convert(object value);

        public _BaseBinding(string path)
        {
            // _splitPath is abstract and is called from this base constructor, so a subclass
            // override runs before the subclass's own constructor body.
            _paths = _splitPath(path);
        }

        protected abstract object _getValueFromUnsupportedPath(object obj, string path);

        protected virtual object _getValueFromPath(object obj, string path)
        {
            // Null and non-object values cannot be navigated, so the subclass decides what they
            // yield.
            if (obj == null)
                return _getValueFromUnsupportedPath(obj, path);

            if (Functions.TypeOf(obj) != "object")
                return _getValueFromUnsupportedPath(obj, path);

            if (Array.isArray(obj))
            {
                if (path == ("length"))
                {
                    return _getInstancetPropertyValue(obj, path);
                }
                else if (path.Length > 2 && path.charAt(0) == "[" && path.charAt(path.Length - 1) == "]")
                {
                    path = path.substring(1, path.Length - 1);
                }


                var index = Functions.parseInt(path);
                if (Functions.isNaN(index))
                {
                    return _getValueFromUnsupportedPath(obj, path);
                }

                var array = obj.asArray<object>();
                // Out-of-range indexes yield null rather than an element, e.g. index 5 on a
                // three-element array.
                return index < 0 ? null : (index >= array.Count ? null : array.get(index));
            }

            if (_Utility._hasProperty(obj, path, true))
            {
                return _getInstancetPropertyValue(obj, path);
            }

            return _getValueFromUnsupportedPath(obj, path);
        }

        protected object _createUnknownPropertyObject(object obj, string path)
        {
            // Returns null, so each branch of _setValue that needs a missing intermediate object
            // ends the write without changing anything.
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

        public T _getValue(object obj)
        {
            if (_paths.Count > 0)
            {
                var len = _paths.Count;
                for (var i = 0; i < len; i++)
                {
                    var path = _paths[i];
                    // Each segment's result becomes the input for the next one, so a null reached
                    // midway is passed to the fallback for the remaining segments.
                    obj = _getValueFromPath(obj, path);
                }
            }
            return _convert(obj);
        }

        public void _setValue(object obj, T value)
        {

            if (_paths.Count > 0)
            {
                // The loop stops before the last segment, because that segment names the property
                // to assign.
                var end = _paths.Count - 1;
                for (var i = 0; i < end; i++)
                {
                    var path = _paths[i];

                    if (Functions.TypeOf(obj) != "object")
                    {
                        obj = _createUnknownPropertyObject(obj, path);
                        if (obj == null)
                            return;
                        continue;
                    }

                    if(Array.isArray(obj))
                    {
                        if (path.Length > 2 && path.charAt(0) == "[" && path.charAt(path.Length - 1) == "]")
                        {
                            path = path.substring(1, path.Length - 1);
                        }

                        var index = Functions.parseInt(path);
                        if (Functions.isNaN(index))
                        {
                            obj = _createUnknownPropertyObject(obj, path);
                            if (obj == null)
                                return;
                            continue;
                        }

                        obj = obj.asArray<object>().get(index);
                    }
                    else
                    { 
                        if (_Utility._hasProperty(obj, path, true))
                        {
                            // An existing property is stepped into by reading its value through
                            // _getValueFromPath.
                            obj = _getValueFromPath(obj, path);
                        }
                        else
                        {
                            obj = _createUnknownPropertyObject(obj, path);
                            if (obj == null)
                                return;
                        }
                    }
                }
            }

            // If the walk ends on null or a non-object, the value is dropped and nothing is
            // written.
            if (obj != null)
            {

                if (Functions.TypeOf(obj) == "object")
                {
                    var val = _paths.get(_paths.Count - 1);
                    if (_Utility._hasProperty(obj, val, true))
                    {
                        _Utility._setPropertyValue(obj, val, value);
                    }
                    else
                    {
                        // This also goes through _Utility._setPropertyValue, so the value is
                        // written whether or not the property already exists.
                        _setUnknownPropertyValue(obj, val, value);
                    }
                }
            }
        }
    }
}
