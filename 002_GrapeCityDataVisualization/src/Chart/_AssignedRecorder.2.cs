/*
 * Stores values under multi-segment paths in a private tree of nested dictionaries, which set
 * builds on demand and get walks back down. get reports whether a path was ever assigned, so a
 * stored null can be told apart from nothing stored.
 */
using GrapeCity.DataVisualization.TypeScript;

using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public class _AssignedRecorder : IAssignedRecorder
    {

        private readonly Dictionary<string, object> _data;


        public _AssignedRecorder()
        {
            _data = new Dictionary<string, object>{
            };
        }

        /// <summary>
        /// Walks one segment per step, and a missing or non-object intermediate stops the walk and
        /// yields null. On the last segment the property's existence, not its value, decides the
        /// result, so a path set to null returns a result wrapping null.
        /// </summary>
        public _PropertyValueResult get(List<string> path)
        {
            object obj = _data;
            for (var i = 0; i < path.Count; i++)
            {
                {
                    if (i == path.Count - 1)
                    {
                        if (!_Utility._hasProperty(obj, path.get(i)))
                        {
                            break;
                        }
                        return new _PropertyValueResult(_Utility._getPropertyValue(obj, path.get(i)));
                    }
                    obj = _Utility._getPropertyValue(obj, path.get(i));
                    if (obj == null || Functions.TypeOf(obj) != "object")
                    {
                        break;
                    }
                }
            }
            return null;
        }

        public void set(List<string> path, object value)
        {
            // An empty path has no final key to assign, so it is ignored.
            if (path.Count <= 0)
            {
                return;
            }
            object obj = _data;
            for (var i = 0; i < path.Count - 1; i++)
            {
                var objNext = _Utility._getPropertyValue(obj, path.get(i));
                if (objNext == null)
                {
                    // Missing levels are created as it walks: set(["a","b"], 1) on an empty
                    // recorder first makes "a" a new dictionary, then stores 1 under "b" in it.
                    objNext = new Dictionary<string, object> { };
                    _Utility._setPropertyValue(obj, path.get(i), objNext);
                }
                else if (Functions.TypeOf(obj) != "object")
                {
                    return;
                }

                obj = objNext;
            }
            _Utility._setPropertyValue(obj, path.get(path.Count - 1), value);
        }
    }
}
