/*
 * Abstract base for a chart's plot-area view. It holds a coordinate-system definition and turns
 * each of its plot definitions into a plot view when data is loaded. Layout, rendering and hit
 * testing are handed down to a plot list view that each subclass creates. Loading first appends
 * the plot views, then looks up a built-in order policy from the plot area's plugins and applies
 * it. Layout stores the given rectangle before laying out content, and the identifier is built
 * from the owning layout view's id on first request and then cached.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 内部类。
    /// </summary>
    public abstract class _BaseCoordinateSystemView<TOwnerView, TDefinition, TPlotListView>
        : _BaseView<TOwnerView>,
        ICoordinateSystemView
        where TOwnerView : class, ILayoutView
        where TDefinition : class, ICoordinateSystemDefinition
        where TPlotListView : class, IPlotListView
    {
        private string _clientID = null;
        /// <summary>
        /// Holds the shared read-only rectangle until the first _layout call replaces it with the
        /// rectangle passed in.
        /// </summary>
        private IRectangle _rect = _Rectangle.ReadOnlyRect;
        /// <summary>
        /// Horizontal and vertical view sizes are fractions in the range (0, 1], starting at 1;
        /// their setters leave them unchanged for any value outside that range.
        /// </summary>
        private double _horizontalViewSize = 1;
        private double _verticalViewSize = 1;

        public List<IPlotView> _plotViews { get; private set; }

        protected readonly TPlotListView _plotListView;
        protected readonly TDefinition _definition;

        protected abstract TPlotListView _createPlotListView();

        public _BaseCoordinateSystemView(TOwnerView ownerView, TDefinition definition)
            :base(ownerView)
        {
            _definition = definition;
            _plotViews = new List<IPlotView>();
            // This abstract factory runs inside the base constructor, so an override can already
            // read _definition, assigned above, but not anything set in the subclass constructor
            // body.
            _plotListView = _createPlotListView();
        }

        public IViewModel parent
        {
            get
            {
                return _ViewUtility._findViewModel(_owner);
            }
        }

        public ElementType type
        {
            get { return ElementType.PlotArea; }
        }

        public IRectangle _rectangle()
        {
            return _rect;
        }

        /// <summary>
        /// Empty hook; subclasses override it to reset data-dependent state.
        /// </summary>
        public virtual void _resetData()
        {
        }

        /// <summary>
        /// Empty hook; subclasses override it to lay out data-dependent state.
        /// </summary>
        public virtual void _layoutData()
        {
        }

        protected override string _getClassName()
        {
            return "CartesianCoordinateSystemView";
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The rectangle is stored first so that content layout and later _rectangle calls see
            // the new bounds.
            setRect(rectangle);

            _layoutContent(render, rectangle, context);
        }

        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutPlotViews(render, rectangle, context);
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            _plotListView._render(render, context);
        }

        protected virtual void _layoutPlotViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _plotListView._layout(render, rectangle, context);
        }

        private void setRect(IRectangle rect)
        {
            _rect = rect;
        }
        protected IPlotData _createPlotData(IPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return plotDefinition._createData(dataSource);
        }

        protected IPlotView _createPlotView(IPlotDefinition definition, IDataSource dataSource)
        {
            var layoutView = _owner;

            // Plot views are created only when the owner is a plot list layout view; otherwise
            // null is returned and the loading loops skip the definition.
            if (layoutView is IPlotListLayoutView)
            {
                var data = _createPlotData(definition, dataSource);

                return definition._createView((IPlotListLayoutView)layoutView, data);
            }

            return null;
        }

        private void loadPlotViews()
        {
            var plugins = _definition._getPlotAreaOption().plugins;

            PluginCollection pluginCollection = _definition._pluginCollection;

            IPlotViewOrderPolicy policy = null;

            // If no built-in policy matches the plugins, nothing is applied and the plot views
            // stay in the order they were added.
            var builtInPolicies = _BuildInPlotViewOrderPolicyBuilderCollection._buildInPlotViewOrderPolicyBuilders();

            policy = builtInPolicies._findPlotViewOrderPolicy(this, plugins, pluginCollection);

            if (policy != null)
            {
                policy._apply();
            }
        }

        public void _loadDataSource(IDataSource dataSource)
        {
            // Views are appended without clearing _plotViews, so loading again adds a second set;
            // the order policy runs only after every definition has been processed.
            foreach (var plotDefinition in _definition._plotDefinitions)
            {
                var plotView = _createPlotView(plotDefinition, dataSource);

                if (plotView != null)
                {
                    addPlotView(plotView);
                }
            }

            loadPlotViews();
        }

        public void _loadDataSources(IDataSourceDictionary dataSources)
        {
            foreach (var plotDefinition in _definition._plotDefinitions)
            {

                // Each plot definition gets the data source registered under its own data schema
                // name, and that result is passed on unchanged to the plot view factory.
                var dataSource = dataSources._getDataSource(plotDefinition._dataSchema._name);

                var plotView = _createPlotView(plotDefinition, dataSource);

                if (plotView != null)
                {
                    addPlotView(plotView);
                }
            }
            loadPlotViews();
        }

        public string _id()
        {
            // Computed once; a later change in the layout view's id does not alter the cached
            // value.
            if (_clientID == null)
            {
                _clientID = _getLayoutView()._id() + _createIdentityContent();
            }
            return _clientID;
        }

        protected string _createIdentityContent()
        {
            var type = _definition._getType();

            return _Utility._hashCode("CartesianCoordinateSystem" + type);
        }

        public ICoordinateSystemDefinition _getCoordinateSystemDefinition()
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

        public IReadOnlyList<IPlotView> _getPlotViews()
        {
            return _plotViews;
        }

        private void addPlotView(IPlotView view)
        {
            _plotViews.push(view);
        }

        public double _getHorizontalViewSize()
        {
            return _horizontalViewSize;
        }

        public void _setHorizontalViewSize(double value)
        {
            // For example, 0.5 is accepted, while 0 or 1.5 is ignored and the previous size is
            // kept.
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

        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // A view answers only at its own z level; at any other level it returns null without
            // asking the plot list.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            // The plot list's result is returned as it is, which is null when nothing was hit.
            var result = _plotListView._hitTest(point, currentZLevel, prediction);

            if (result != null)
            {
                return result;
            }

            return null;
        }

        public virtual void dispose()
        {
        }
    }
}
