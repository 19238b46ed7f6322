using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 动画视图缓存。
    /// </summary>
    /// <typeparam name="TView"></typeparam>
    [ContractOnly]
    [InlineIntf]
    public class _AnimationViewCache<TView> :
        IAnimationViewCache,
        IEquatable<IAnimationViewCache> where TView:class,IIdentityView
    {
        /// <summary>
        /// 创建动画视图缓存的实例。
        /// </summary>
        /// <param name="animationView"></param>
        public _AnimationViewCache(TView animationView)
        {
            _animationView = animationView;
            _isVisible = animationView._isVisible();
        }

        /// <summary>
        /// 用于更新动画的视图。
        /// </summary>
        protected readonly TView _animationView;

        /// <summary>
        /// 是否可见。
        /// </summary>
        public bool _isVisible { get; private set; }

        /// <summary>
        /// 指定缓存值给当前缓存。
        /// </summary>
        /// <param name="cache"></param>
        public virtual void _assign(IAnimationViewCache cache)
        {
        }

        /// <summary>
        /// 动画视图缓存与另一个动画视图缓存的相等性判定。
        /// </summary>
        /// <param name="other">动画视图缓存信息。</param>
        /// <returns></returns>
        public virtual bool equalsWith(IAnimationViewCache other)
        {
            return false;
        }
    }
}
