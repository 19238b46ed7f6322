/*
 * Captures a point view's X and Y coordinate lists when the cache is built, so they can later be
 * compared with or copied from another point cache. The constructor reads the view's lists once,
 * and falls back to empty lists when the view returns null. _assign and the setters replace the
 * stored lists with what slice() returns for the given lists. equalsWith compares both lists
 * through the shared number-array comparer, and caches that are not point caches are ignored by
 * _assign and never count as equal.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 具有X，Y轴坐标值系列的动画视图缓存。
    /// </summary>
    /// <typeparam name="TView"></typeparam>
    [ContractOnly]
    [InlineIntf]
    public abstract class _BasePointAnimationViewCache<TView> :
        _AnimationViewCache<TView>,
        IPointAnimationViewCache where TView : class, IPointView
    {
        /// <summary>
        /// 创建具有X，Y轴坐标值系列的动画视图缓存的实例。
        /// </summary>
        /// <param name="animationView"></param>
        public _BasePointAnimationViewCache(TView animationView) : base(animationView)
        {
            // A null list from the view becomes an empty list, so _getXs and _getYs never return
            // null right after construction.
            _xs = animationView._getXs() != null ? animationView._getXs().slice() : new List<double>();
            _ys = animationView._getYs() != null ? animationView._getYs().slice() : new List<double>();
        }

        private List<double> _xs;

        /// <summary>
        /// X轴坐标值列表。
        /// </summary>
        /// <returns></returns>
        public List<double> _getXs()
        {
            return _xs;
        }

        /// <summary>
        /// 设置X轴坐标值列表为指定的值。
        /// </summary>
        /// <param name="value">指定的X轴坐标值列表。</param>
        public void _setXs(List<double> value)
        {
            _xs = value.slice();
        }

        private List<double> _ys;

        /// <summary>
        /// Y轴坐标值列表。
        /// </summary>
        /// <returns></returns>
        public List<double> _getYs()
        {
            return _ys;
        }

        /// <summary>
        /// 设置Y轴坐标值列表为指定的值。
        /// </summary>
        /// <param name="value">指定的Y轴坐标值列表。</param>
        public void _setYs(List<double> value)
        {
            _ys = value.slice();
        }

        /// <summary>
        /// 将指定值赋给当前对象。
        /// </summary>
        /// <param name="cache">指定值。</param>
        public override void _assign(IAnimationViewCache cache)
        {
            // Any other cache kind leaves the stored lists unchanged.
            if (cache is IPointAnimationViewCache)
            {
                var c = cache as IPointAnimationViewCache;
                _xs = c._getXs().slice();
                _ys = c._getYs().slice();
            }
        }

        /// <summary>
        /// 判定当前对象与指定动画视图的缓存对象的值相等性
        /// </summary>
        /// <param name="other">指定动画视图的缓存对象。</param>
        /// <returns></returns>
        public override bool equalsWith(IAnimationViewCache other)
        {
            if (other is IPointAnimationViewCache)
            {
                var o = other as IPointAnimationViewCache;
                // Both the X and the Y lists must match; a match on X alone still returns false.
                if (_NumberEqualityComparer._numberArrayEqualityComparer._equalsWith(_xs, o._getXs()) &&
                    _NumberEqualityComparer._numberArrayEqualityComparer._equalsWith(_ys, o._getYs()))
                    return true;
            }
            return false;
        }
    }
}
