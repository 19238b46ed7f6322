/*
 * Provides the abstract generic base for series views, holding the series data and reading the
 * plot definition through the owner view. The point-view list is built once, on first request, by
 * passing an empty list and the data to the abstract _appendPointViews, and every later call
 * returns that same list. The layout rectangle starts as _Rectangle.ReadOnlyRect and changes only
 * through _updateRectangle. _layout forwards to the overridable _layoutContent, which does nothing
 * here, and _shapes returns a fresh empty list unless a subclass overrides it.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// This is the top-level class for all series view class hierarchy.
    /// </summary>
    public abstract partial class _BaseSeriesView<TDefinition,TOwnerView,TData,TPointView> :
        _BaseView<TOwnerView>,
        ISeriesView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, ISelectingView, IIdentityView,
        ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor,
        IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption,
        IWithDefinition<TDefinition>, IWithPointViews<TPointView>, ISeriesConfig, ISeriesModel, IShapeModel
        where TDefinition : class, IPlotDefinition
        where TOwnerView : class, IView, IWithDefinition<TDefinition>
        where TData : class, ISeriesData
        where TPointView : class, IPointView
    {
        protected readonly TData _data;
        /// <summary>
        /// Holds the identity string, either computed lazily by _id or copied in by cloneId.
        /// </summary>
        string _editorId;

        /// <summary>
        /// Null until the first _getPointViews call fills it.
        /// </summary>
        private List<TPointView> _pointViews;

        IRectangle _rectangleCore;

        /// <summary>
        /// Combined with the data's own filtered flag in _isFiltered.
        /// </summary>
        public bool _legendFiltered { get; set; }

        /// <summary>
        /// The series color cache starts as null, so the first color read derives it from the point
        /// views.
        /// </summary>
        public _BaseSeriesView(TOwnerView ownerView, TData data)
            : base(ownerView)
        {
            _rectangleCore = _Rectangle.ReadOnlyRect;
            _explicitlySetSeriesColor = null;

            this._data = data;

            _legendFiltered = false;
        }

        public int _getPointViewCount()
        {
            return _getPointViews().Count;
        }

        public TDefinition _getDefinition()
        {
            return _owner._getDefinition();
        }

        /// <summary>
        /// Subclasses must not read _pointViews directly before this runs, since the field stays
        /// null until then.
        /// </summary>
        public List<TPointView> _getPointViews()
        {
            if (_pointViews == null)
            {
                _pointViews = new List<TPointView>();

                _appendPointViews(_pointViews, _data);
            }

            return _pointViews;
        }

        protected bool _hasSelectionInPlotArea()
        {
            // Selection is checked across the whole plot area rather than within this series
            // alone.
            return this._getPlotView()._getLayoutView()._getPlotAreaView()._hasSelection();
        }

        public IRectangle _rectangle()
        {
            return _rectangleCore;
        }

        protected void _updateRectangle(IRectangle value)
        {
            _rectangleCore = value;
        }

        /// <summary>
        /// Copying the source's id means _id returns it as is and skips building one from the plot
        /// id.
        /// </summary>
        public void cloneId(ISeriesView source)
        {
            _editorId = source._id();
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutContent(render, rectangle, context);
        }

        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
        }

        public virtual List<IShape> _shapes()
        {
            return new List<IShape>();
        }

        /// <summary>
        /// Appended to the plot view's id to form this series' id.
        /// </summary>
        protected abstract string _createIdentityContent();
        protected abstract void _appendPointViews(List<TPointView> pointViews, TData dataModel);
        public abstract IPlotView _getPlotView();
        public abstract Options.ISeriesStyleOption _getSeriesStyleOption();
        public abstract IDetailValue _getDetailValue();
    }
}
