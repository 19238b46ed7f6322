/*
 * Wraps a model so that values assigned through the proxy take precedence over what the model
 * itself holds. Paths are split into segments by _EscapedCharacterStringUtility. set stores values
 * in a private _AssignedRecorder. get checks that recorder first, and only then reads the model
 * through a binding on the same path string, unless told to check the proxy alone.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    
    #region ModelProxy

    /// <summary>
    /// IModel类型对象
    /// </summary>
    public class _ModelProxy : IModelProxy, IQueryInterface
    {
        /// <summary>
        /// Overrides keyed by segmented path, owned by this proxy alone.
        /// </summary>
        private readonly IAssignedRecorder propertyAssignedRecorder;

        private readonly IModel model;

        /// <summary>
        /// ModelProxy构造函数
        /// </summary>
        /// <param name="model">IModel对象</param>
        public _ModelProxy(IModel model)
        {
            this.propertyAssignedRecorder = new _AssignedRecorder();
            this.model = model;
        }

        /// <summary>
        /// 获取IModel绑定的属性
        /// </summary>
        /// <param name="path">IModel绑定属性</param>
        /// <param name="onlyCheckProxy">若为true则path不符合条件返回null，否则返回自动绑定后的属性结果path</param>
        public _PropertyValueResult get(string path, bool onlyCheckProxy = false)
        {
            var slicedPath = _EscapedCharacterStringUtility.slicePathArray(path);
            // An empty path gives null without any lookup.
            if (slicedPath.Count <= 0)
            {
                return null;
            }
            var value = this.propertyAssignedRecorder.get(slicedPath);
            // The recorder returns null only for unassigned paths; an assigned null comes back
            // wrapped and hides the model's value.
            if (value == null)
            {
                // With onlyCheckProxy true, unassigned paths give null, so callers can tell
                // overrides apart from model values.
                if (!onlyCheckProxy)
                {
                    var binding = new _AnyValueBinding(path);
                    value = new _PropertyValueResult(binding._getValue(this.model));
                }
            }
            return value;
        }

        /// <summary>
        /// 设置IModel绑定的对象属性
        /// </summary>
        /// <param name="path">绑定属性</param>
        /// <param name="value">属性的新值</param>
        public void set(string path, object value)
        {
            var slicedPath = _EscapedCharacterStringUtility.slicePathArray(path);
            // Empty paths are ignored.
            if (slicedPath.Count > 0)
            {
                this.propertyAssignedRecorder.set(slicedPath, value);
            }
        }

        /// <summary>
        /// Exposes no further interfaces.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
    #endregion
}
