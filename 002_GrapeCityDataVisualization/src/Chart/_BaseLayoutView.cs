/*
 * Base for views placed in a layout list. Each view holds its layout definition, the rectangle
 * from the last layout pass and an id that is computed once. The id joins the owner's id with a
 * hash of this view's position in the owner's list. Drawing, hit testing, traversal and data
 * loading are left to subclasses.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLayoutView<TOwnerView, TDefinition> : _BaseView<TOwnerView>, ILayoutView where TOwnerView: class, ILayoutListView where TDefinition: class, ILayoutDefinition

    {
        
        

        private string _identity;
        private IRectangle _rectangleField;

        
        /// <summary>
        /// The definition passed at construction. `_getLayoutDefinition` returns it through the
        /// layout-definition interface.
        /// </summary>
        protected readonly TDefinition _definition;

        /// <summary>
        /// Uses the view's index in the owner's layout views as text and hashes it. The result
        /// depends on the view already being in that list when the id is first asked for.
        /// </summary>
        protected string _createIdentityContent()
        {
            var currentIndex = _owner._getLayoutViews().indexOf(this).toString();
            return _Utility._hashCode(""+currentIndex);
        }

        
        public abstract void dispose();

        public _BaseLayoutView(TOwnerView ownerView, TDefinition definition): base(ownerView)
        {
            // Before the first layout pass the rectangle is the shared read-only placeholder.
            _rectangleField = _Rectangle.ReadOnlyRect;

            _definition = definition;
        }

        public IRectangle _rectangle() {
            return this._rectangleField;
        }

        protected void _updateRectangle(IRectangle value) {
            this._rectangleField = value;
        }

        public abstract void _layoutData();

        /// <summary>
        /// Delegates to the virtual `_layoutContent`. The base version of that method stores the
        /// rectangle, so an override that does not call it leaves `_rectangle()` holding the old
        /// value.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context) { 
            this._layoutContent(render, rectangle, context); 
        }

        
        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
            this._updateRectangle(rectangle);
        }

        public ILayoutDefinition _getLayoutDefinition()
        {
            return (ILayoutDefinition)this._definition;
        }

        public IPlotAreaView _getPlotAreaView()
        {
            return _owner._getPlotAreaView();
        }

        /// <summary>
        /// The id is cached on first use. If the view later moves within the owner's list, the id
        /// still reflects its old position.
        /// </summary>
        public string _id() {
            if(this._identity is null) {
                this._identity = this._owner._id() + this._createIdentityContent();
            }
            return this._identity;
        }

        public abstract bool _hasSelection();

        public abstract void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context) where TContext: class, ITraverseContext;

        public abstract List<IPlotsPaneModel> _plotsPaneViews();

        public abstract List<IPlotView> _findAllPlotViews();

        
        /// <summary>
        /// The default finds no hit and returns null.
        /// </summary>
        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
            return null;
        }

        public abstract void _loadDataSource(IDataSource dataSource);
    }
} 
