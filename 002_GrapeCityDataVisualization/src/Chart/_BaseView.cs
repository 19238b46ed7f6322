/*
 * Base for chart views that holds an owner, an optional transform, visibility, and a z-level and
 * z-index, and renders in passes keyed by z-level. _render skips hidden views and records each
 * positive z-level in the context. It draws the view inside a group only when its level matches
 * the context's current level, and otherwise only recurses into children. Subclasses fill in the
 * virtual hooks, which do nothing or return null here.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <typeparam name="TOwner">View type</typeparam>
    public abstract class _BaseView<TOwner> : IView, IQueryInterface where TOwner : IView
    {
        /// <summary>
        /// A new view starts visible, untransformed and at z-level 0, which is never added to the
        /// context's level list.
        /// </summary>
        public _BaseView(TOwner owner)
        {
            _owner = owner;
            _transform = null;
            _visible = true;
            _zLevel = 0;
            _zIndex = 0;
        }

        /// <returns>className of view</returns>
        protected virtual string _getClassName()
        {
            return null;
        }

        /// <returns>clipping region</returns>
        protected virtual IRegion _getClipping()
        {
            return null;
        }

        protected virtual void _drawView(IRender render, IRenderContext context)
        {
        }

        protected virtual void _renderChildren(IRender render, IRenderContext context)
        {
        }

        #region IView

        /// <summary>
        /// the owner of view
        /// </summary>
        public TOwner _owner { get; private set; }
        /// <summary>
        /// a transform that is applied to the view before it is rendered
        /// </summary>
        public IMatrix _transform { get; set; }

        /// <summary>
        /// whether the view will be rendered or not
        /// </summary>
        public bool _visible { get; set; }

        public int _zLevel { get; set; }

        public int _zIndex { get; set; }

        public IView _getOwnerView()
        {
            return _owner;
        }

        public virtual bool _isVisible()
        {
            return _visible;
        }

        public virtual void _render(IRender render, IRenderContext context)
        {
            // Returning here also skips the children, so hiding a view hides its whole subtree.
            if (!_isVisible())
            {
                return;
            }

            // indexOf keeps each level listed once, so two views at level 2 add 2 just once.
            if (_zLevel > 0)
            {
                if (context._zLevels.indexOf(_zLevel) == -1)
                {
                    context._zLevels.push(_zLevel);
                }
            }

            // On other levels, children still run, so a level-2 child under a level-0 parent is
            // drawn in the level-2 pass.
            if (_zLevel == context._currentZLevel)
            {
                render.drawGroup(_getClassName(), _getClipping(), _transform, groupRender =>
                {
                    // _drawView gets the group's renderer, but _renderChildren is passed the outer
                    // render.
                    _drawView(groupRender, context);
                    _renderChildren(render, context);
                });
            }
            else
            {
                _renderChildren(render, context);
            }
        }

        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
        #endregion

        #region IQueryInterface

        public virtual IQueryInterface queryInterface(string name)
        {
            return null;
        }
        #endregion
    }
}
