/*
 * Base for a rectangle view that holds one child view per layout of its definition. The first call
 * to _getLayoutViews traverses the definition's layouts and asks each one to create a view owned
 * by this list view. It drops null views and caches the rest. _layoutData and dispose then pass
 * the call to each cached child. Subclasses provide the plot-area view and the id.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLayoutListView<TOwnerView,TDefinition>: _RectangleView<TOwnerView>, ILayoutListView
        where  TOwnerView : class, IView
        where TDefinition : ILayoutListDefinition
    {
        /// <summary>
        /// Null until the views are first requested, so dispose only reaches children that were
        /// created by then.
        /// </summary>
        private List<ILayoutView> _layoutViews;
        protected TDefinition _definition;

        public _BaseLayoutListView(TOwnerView ownerView, TDefinition definiiton):base(ownerView)
        {
            this._definition = definiiton;
        }

        public virtual void _layoutData()
        {
            foreach (var layoutViews in _getLayoutViews())
            {
                layoutViews._layoutData();
            }
        }

        protected List<ILayoutView> _createLayoutViews()
        {
            var returnList = new List<ILayoutView>();

            // With a null definition no traversal happens, and an empty list is returned and
            // cached.
            _definition?._traverseLayoutDefinition(new ITraverseDefinitionCallBack<ILayoutDefinition>(layoutDefinition =>
            {
                var view = _createLayoutView(layoutDefinition);
                if (view != null)
                {
                    returnList.Add(view);
                }
            }));

            return returnList;
        }

        protected ILayoutView _createLayoutView(ILayoutDefinition definition)
        {
            return definition._createView(this);
        }

        public List<ILayoutView> _getLayoutViews()
        {
            if (_layoutViews == null)
            {
                _layoutViews = _createLayoutViews();
            }
            return _layoutViews;
        }

        /// <summary>
        /// Does nothing if the child views were never created. The cached list is kept after its
        /// items are disposed.
        /// </summary>
        public virtual void dispose()
        {
            if (_layoutViews != null)
            {
                foreach (var item in _layoutViews)
                {
                    item.dispose();
                }
            }
        }

        public abstract IPlotAreaView _getPlotAreaView();
        public abstract string _id();
    }
}
