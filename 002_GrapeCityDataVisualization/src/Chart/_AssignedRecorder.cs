/*
 * Records values written under multi-segment property paths in a tree of nested dictionaries, and
 * reads them back. This lets a caller tell a value that was explicitly assigned from one that
 * never was. set walks the path and creates any missing intermediate dictionaries, while get walks
 * the same path and returns a wrapped value only when the final key exists.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Property记录
    /// </summary>
    public class _AssignedRecorder : IAssignedRecorder
    {
        /// <summary>
        /// Root of the tree: each intermediate path segment maps to a child dictionary, and the
        /// last segment maps to the stored value.
        /// </summary>
        readonly Dictionary<string, object> model;
        /// <summary>
        /// 构造函数
        /// </summary>
        public _AssignedRecorder()
        {
            this.model = new Dictionary<string, object>();
        }

        /// <summary>
        /// 获取指定路径属性模型
        /// </summary>
        /// <param name="path">路径</param>
        public _PropertyValueResult get(List<string> path)
        {
            object obj = this.model;
            for (int i = 0; i < path.Count; ++i)
            {
                // Only the last segment is tested for presence, so a stored null still comes back
                // as a result wrapping null, while a missing key gives null.
                if (i == path.Count - 1)
                {
                    if (!(_Utility._hasProperty(obj, path[i], false)))
                        break;
                    else
                        return new _PropertyValueResult(_Utility._getPropertyValue(obj, path[i]));
                }
                obj = _Utility._getPropertyValue(obj, path[i]);
                // Stops when an intermediate level is missing or is not an object, so a null
                // return means nothing was assigned under this path.
                if (obj == null)
                    break;
                if (Functions.TypeOf(obj) != "object")
                    break;
            }
            return null;
        }

        /// <summary>
        /// 设置指定路径属性模型
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="value">返回值</param>
        public void set(List<string> path, object value)
        {
            // An empty path writes nothing.
            if (path.Count == 0)
            {
                return;
            }
            object obj = this.model;
            for (int i = 0; i < path.Count - 1; ++i)
            {
                var v = _Utility._getPropertyValue(obj, path[i]);
                if (v == null)
                {
                    // Builds missing levels on the way down, so set(["a","b"], 1) on an empty
                    // recorder leaves {a: {b: 1}}.
                    var newObj = new Dictionary<string, object>();
                    _Utility._setPropertyValue(obj, path[i], newObj);
                    v = newObj;
                }
                else if (Functions.TypeOf(obj) != "object")
                    return;
                obj = v;
            }
            // Replaces any earlier value at the final key.
            _Utility._setPropertyValue(obj, path[path.Count - 1], value);
        }
    }
}
