/*
 * Keeps only values that were explicitly assigned, stored in a tree of nested dictionaries reached
 * one path segment at a time through the _Utility property helpers. set creates an empty
 * dictionary for each missing intermediate segment and assigns the last segment inside it. get
 * walks the same segments and returns null as soon as one is absent. When the final segment
 * exists, get wraps whatever it holds in a _PropertyValueResult, so a wrapped null differs from a
 * null result.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class AssignedRecorder : IAssignedRecorder
    {

        private readonly Dictionary<string, object> _rootValue;

        public AssignedRecorder()
        {
            this._rootValue = new Dictionary<string, object>();
        }

        /// <summary>
        /// 获取属性值，只查询已经赋值的属性
        /// </summary>
        /// <param name="path">属性值，用“.”分割。例如：markers[0].areas[0]</param>
        public _PropertyValueResult get(List<string> path)
        {
            //读值
            var value = (object)this._rootValue;
            // Every segment but the last only descends. Only the last segment is checked for
            // existence before it is read, and an empty path skips the loop.
            for (int i = 0; i < path.Count; i++)
            {
                //长度为1的游标，即本次(最后一次）
                if (i == path.Count - 1)
                {
                    if (!_Utility._hasProperty(value, path[i], false))
                        return null;

                    return new _PropertyValueResult(_Utility._getPropertyValue(value, path[i]));
                }

                value = _Utility._getPropertyValue(value, path[i]);

                if (value == null)
                    return null;

                // A non-object intermediate value cannot hold further segments, so the walk stops
                // and falls through to return null.
                if (TypeScript.Functions.TypeOf(value) != "object")
                    break;

            }
            return null;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="path">属性路径， 格式：markers[0].areas[0].points[0].x.value</param>
        /// <param name="value">具体的属性值</param>
        public void set(List<string> path, object value)
        {
            // An empty path has no last segment to assign, so nothing is recorded.
            if (path.Count == 0)
                return;

            var target = (object)_rootValue;
            for (int i = 0; i < path.Count - 1; i++)
            {
                var next = _Utility._getPropertyValue(target, path[i]);
                // Example: setting ["a","b"] on an empty recorder creates a dictionary under "a",
                // then assigns "b" inside it.
                if (next == null)
                {
                    var subObj = new Dictionary<string, object>();
                    _Utility._setPropertyValue(target, path[i], subObj);
                    next = subObj;
                    target = next;
                    continue;
                }

                // Stops without assigning anything when the current container is not an object.
                if (TypeScript.Functions.TypeOf(target) != "object")
                    return;

                target = next;

            }
            _Utility._setPropertyValue(target, path[path.Count - 1], value);
        }
    }
}
