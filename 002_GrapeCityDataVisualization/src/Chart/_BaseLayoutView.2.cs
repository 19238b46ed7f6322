/*
 * Abstract base for one layout view inside a layout list view; it keeps its definition, the
 * rectangle from the last layout pass and a lazily built id. _layout forwards to the overridable
 * _layoutContent, whose base version only records the rectangle. Subclasses that override it must
 * call the base or _updateRectangle to keep _rectangle current. The id joins the owner's id with a
 * hash of this view's position in the owner's layout list.
 */
#pragma warning disable CS0008
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LongType = System.UInt64;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.String;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public abstract class _BaseLayoutView<TOwnerView, TDefinition> : _BaseView<TOwnerView>, ILayoutView where TOwnerView : ILayoutListView where TDefinition : ILayoutDefinition
    {
        private string _identity = null;

        protected readonly TDefinition _definition;

        /// <summary>
        /// A read-only placeholder until the first layout pass stores the real rectangle.
        /// </summary>
        private IRectangle _rectangleValue = _Rectangle.ReadOnlyRect;

        public _BaseLayoutView(TOwnerView ownerView, TDefinition definition)
            : base(ownerView)
        {
            _definition = definition;
        }

        protected string _createIdentityContent()
        {
            // The id depends on the view's position in the list; for example, the view at index 2
            // hashes the string "_gll2".
            string indexString = this._owner._getLayoutViews().indexOf(this).toString();
            return _Utility._hashCode("_gll" + indexString);
        }

        public IRectangle _rectangle()
        {
            return this._rectangleValue;
        }

        protected void _updateRectangle(IRectangle value)
        {
            this._rectangleValue = value;
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._layoutContent(render, rectangle, context);
        }

        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._updateRectangle(rectangle);
        }

        public abstract void dispose();

        public ILayoutDefinition _getDefinition()
        {
            return this._definition;
        }

        public abstract void _layoutData();

        public abstract bool _hasSelection();

        public abstract void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context)
            where TContext : ITraverseContext;

        public IPlotAreaView _getPlotAreaView()
        {
            return this._owner._getPlotAreaView();
        }

        public abstract List<IPlotsPaneModel> _plotsPaneViews();

        public abstract List<IPlotView> _findAllPlotViews();

        public abstract void _loadDataSource(IDataSource dataSource);

        public string _id()
        {
            // Built once and cached, so a later change of position in the list does not change the
            // id.
            if (this._identity == null)
            {
                this._identity = this._owner._id() + this._createIdentityContent();
            }

            return this._identity;
        }

        public abstract ElementType type { get; }

        public abstract IViewModel parent { get; }

        public override IQueryInterface queryInterface(string name)
        {
            // Answers for both the layout list name and the layout list item name; other names
            // give null.
            if (name == "layoutList" ||
                name == "layoutListItem")
            {
                return this;
            }
            return null;
        }
    }
}
