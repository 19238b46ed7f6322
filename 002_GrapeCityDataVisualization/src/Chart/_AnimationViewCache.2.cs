/*
 * Wraps a view and takes one reading of its visibility when built, for subclasses to extend.
 */
using GrapeCity.DataVisualization.Chart.Themes;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AnimationViewCache<TView> : IAnimationViewCache where TView : IIdentityView
    {
        protected readonly TView _animationView;

        public bool _isVisible { get; private set; }

        public _AnimationViewCache(TView animationView)
        {
            _animationView = animationView;
            // Read once here; later visibility changes in the view are not picked up.
            this._isVisible = animationView._isVisible();
        }

        public virtual void _assign(IAnimationViewCache cache)
        {
        }

        /// <summary>
        /// Always false, so a base cache never matches another cache.
        /// </summary>
        public virtual bool equalsWith(IAnimationViewCache other)
        {
            return false;
        }
    }
}
