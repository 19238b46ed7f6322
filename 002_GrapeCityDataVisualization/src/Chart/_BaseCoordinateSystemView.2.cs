/*
 * Base view for a coordinate system that owns exactly one plot list view and passes layout,
 * rendering, hit testing and plot view access through to it. A layout call first stores the given
 * rectangle, then runs the overridable content layout, which by default lays out the plot list
 * over that whole rectangle. The view id is built on first request from the owning layout view's
 * id plus a hash of the coordinate system type, then cached. The horizontal and vertical view
 * sizes are fractions that default to 1 and only accept values in (0, 1].
 */
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCoordinateSystemView<TOwnerView,TDefinition,TPlotListView> : _BaseView<ILayoutView>, ICoordinateSystemView
        where TOwnerView : ILayoutView
        where TDefinition : ICoordinateSystemDefinition
        where TPlotListView:IPlotListView
    {
        public _BaseCoordinateSystemView(TOwnerView ownerView, TDefinition definition) : base(ownerView)
        {
            _definition = definition;
            // The abstract factory is called from this base constructor, so the override runs
            // before the subclass constructor body and must not rely on values that body assigns.
            _plotListView = _createPlotListView();
        }

        protected abstract TPlotListView _createPlotListView();

        /// <summary>
        /// Until the first layout call, the rectangle reported is the shared read-only rectangle
        /// rather than a laid-out one.
        /// </summary>
        IRectangle rectangleValue = _Rectangle.ReadOnlyRect;

        public IRectangle _rectangle()
        {
            return rectangleValue;
        }

        public virtual void _resetData()
        {
        }

        public virtual void _layoutData()
        {
        }


        /// <summary>
        /// A null value means the id has not been built yet; see the lazy build in the id method.
        /// </summary>
        private string _idValue = null;

        protected readonly TDefinition _definition;
        protected readonly TPlotListView _plotListView;


        protected override string _getClassName()
        {
            return _NChartConstructClassName.CoordinateSystemView;
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The rectangle is stored before content layout so that overrides calling the
            // rectangle getter during layout get the new bounds.
            _setRectangle(rectangle);
          
            _layoutContent(render, rectangle, context);
        }

        /// <summary>
        /// Overrides can add their own layout work; calling the base lays out the plot list across
        /// the full rectangle passed in.
        /// </summary>
        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutPlotViews(render, rectangle, context);
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            var plotListView = _plotListView;
            plotListView._render(render, context);
        }

        protected virtual void _layoutPlotViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var plotListView = _plotListView;
            plotListView._layout(render, rectangle, context);
        }
        private void _setRectangle(IRectangle rect)
        {
            rectangleValue = rect;
        }

        public string _id()
        {
            // The id is built once; later changes to the owner's id or the definition's type do
            // not alter the cached value.
            if (_idValue == null)
            {
                _idValue = _getLayoutView()._id() + _createIdentityContent();
            }
            return _idValue;
        }

        protected string _createIdentityContent()
        {
            var definition = _definition;

            var type = definition._getType();

            // The hash input is the fixed type-name prefix joined with this definition's type, so
            // two coordinate systems of the same type under the same layout view get the same id.
            return _Utility._hashCode(_CoordinateSystemTypes._typesName + type);
        }

        public ICoordinateSystemDefinition _getDefinition()
        {
            return _definition;
        }

        public ILayoutView _getLayoutView()
        {
            return _owner;
        }

        public IPlotListView _getPlotListView()
        {
            return _plotListView;
        }


        public IPlotView[] _getPlotViews()
        {
            var plotListView = _plotListView;
            return plotListView._getPlotViews();
        }

        public void _addPlotView(IPlotView plotView)
        {
            var plotListView = _plotListView;
            plotListView._addPlotView(plotView);
        }

        /// <summary>
        /// Both sizes start at 1, the full extent.
        /// </summary>
        private double _horizontalViewSize = 1;
        private double _verticalViewSize = 1;

        public double _getHorizontalViewSize()
        {
            return _horizontalViewSize;
        }

        public void _setHorizontalViewSize(double value)
        {
            // Values outside (0, 1] are ignored without error: 0.5 is stored, while 0, a negative
            // value or 1.5 leave the earlier value in place.
            if (0 < value && value <= 1)
            {
                _horizontalViewSize = value;
            }
        }

        public double _getVerticalViewSize()
        {
            return _verticalViewSize;
        }

        public void _setVerticalViewSize(double value)
        {
            if (0 < value && value <= 1)
            {
                _verticalViewSize = value;
            }
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // This view answers only at its own z level; at any other level it returns null
            // without asking its children.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            IHitTestResult result;
            var plotListView = _plotListView;
            // The plot list is asked first, so a hit on a plot takes precedence, and the base hit
            // test on the coordinate system itself runs only when no plot is hit.
            result = plotListView._hitTest(point, currentZLevel, prediction);
            if (result != null)
            {
                return result;
            }
            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Empty in the base; overrides can release resources here.
        /// </summary>
        public virtual void dispose()
        { }
    }
}
