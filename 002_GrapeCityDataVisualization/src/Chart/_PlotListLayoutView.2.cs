/*
 * Manages the coordinate-system views of one plot list and the plot views placed in them. A load
 * call rebuilds the coordinate-system views from the definition, flattens every plot definition
 * and attaches each resulting plot view to the matching view. Layout, rendering, hit testing,
 * selection checks and traversal then fan out over that list. Traversal also descends into the
 * nested layout views that point views carry. Views are matched by coordinate-system type plus
 * horizontal and vertical alignment, so definitions that agree on all three share one view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotListLayoutView<TOwnerView, TDefinition> : _BaseLayoutView<TOwnerView, TDefinition>, IPlotListLayoutView
        where TOwnerView : ILayoutListView
        where TDefinition : IPlotListLayoutDefinition
    {
        /// <summary>
        /// Replaced as a whole on each load, so every other method sees only the views built by the
        /// latest load.
        /// </summary>
        private List<ICoordinateSystemView> _coordinateSystemViewList;

        public _PlotListLayoutView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
            // Starts empty so layout, render and query calls made before any load iterate nothing
            // and do not fail.
            _coordinateSystemViewList = new List<ICoordinateSystemView>();
        }

        public List<ICoordinateSystemView> _coordinateSystemViews()
        {
            return _coordinateSystemViewList;
        }

        /// <summary>
        /// Data labels use the plot-area view's rectangle, not this layout's own.
        /// </summary>
        public IRectangle _dataLabelsRectangle()
        {
            return _getPlotAreaView()._getRectangle();
        }

        /// <summary>
        /// Runs three passes in a fixed order: reset every coordinate-system view, lay out the data
        /// of every plot view, then lay out each coordinate-system view. The last pass therefore
        /// sees the data of all plots already laid out.
        /// </summary>
        public override void _layoutData()
        {
            foreach (var view in _coordinateSystemViews())
            {
                view._resetData();
            }

            foreach (var csview in _coordinateSystemViews())
            {
                var views = csview._getPlotViews();
                for (int index = 0; index < views.Length; index += 1)
                {
                    var view = views[index];
                    view._layoutData();
                }
            }

            foreach (var csview in _coordinateSystemViews())
            {
                csview._layoutData();
            }
        }

        /// <summary>
        /// Returns the first view whose definition has the same type, hAlign and vAlign as the
        /// argument, or null if none does; _processPlotDefinition drops plots that get null here.
        /// </summary>
        public ICoordinateSystemView _coordinateSystemView(ICoordinateSystemDefinition coordinateSystemDefinition)
        {
            foreach (var oc in _coordinateSystemViews())
            {
                if (oc._getDefinition()._getType() == coordinateSystemDefinition._getType() && oc._getDefinition()._hAlign == coordinateSystemDefinition._hAlign && oc._getDefinition()._vAlign == coordinateSystemDefinition._vAlign)
                {
                    return oc;
                }
            }

            return null;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The base layout runs first; each coordinate-system view then gets the same full
            // rectangle.
            base._layoutContent(render, rectangle, context);

            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                coordinateSystemView._layout(render, rectangle, context);
            }
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            // Each view is rendered twice, once normally and once with _renderLabel set. The flag
            // is cleared right after so the next view's first pass is not a label pass. Labels of
            // one view are drawn before the next view's plots.
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                coordinateSystemView._render(render, context);
                context._renderLabel = true;
                coordinateSystemView._render(render, context);
                context._renderLabel = false;
            }
        }

        /// <summary>
        /// Builds at most one view per distinct type, hAlign and vAlign. For example, two
        /// definitions both of type X with left and top alignment yield one view, built from the
        /// first definition. If the builder returns null, nothing is added, so a later definition
        /// with the same key tries building again.
        /// </summary>
        private List<ICoordinateSystemView> _initCoordinateSystemViews(IPlotListLayoutDefinition listLayoutDefinition)
        {
            var coordinateSystemViews = new List<ICoordinateSystemView>();
            foreach (var coordinateSystemDefinition in listLayoutDefinition._coordinateSystemDefinitions)
            {
                ICoordinateSystemView foundView = null;
                foreach (var existView in coordinateSystemViews)
                {
                    if (existView._getDefinition()._getType() == coordinateSystemDefinition._getType() && existView._getDefinition()._hAlign == coordinateSystemDefinition._hAlign && existView._getDefinition()._vAlign == coordinateSystemDefinition._vAlign)
                    {
                        foundView = existView;
                        break;
                    }
                }

                if (foundView == null)
                {
                    foundView = _createCoordinateSystemView(coordinateSystemDefinition);
                    if (foundView != null)
                    {
                        coordinateSystemViews.push(foundView);
                    }
                }
            }

            return coordinateSystemViews;
        }

        /// <summary>
        /// Flattens plot definitions in coordinate-system order, then in each definition's own plot
        /// order.
        /// </summary>
        private List<IPlotDefinition> _initPlotDefinitions()
        {
            var plotDefinitions = new List<IPlotDefinition>();
            foreach (var coordinateSystemDefinition in _definition._coordinateSystemDefinitions)
            {
                foreach (var plotDefinition in coordinateSystemDefinition._plotDefinitions)
                {
                    plotDefinitions.push(plotDefinition);
                }
            }

            return plotDefinitions;
        }

        /// <summary>
        /// The plot goes to the shared view found by matching its coordinate-system definition,
        /// which may be a view built from another definition with the same key.
        /// </summary>
        private void _processPlotDefinition(IPlotDefinition plotDefinition, IDataSource dataSource)
        {
            var csd = plotDefinition.coordinateSystemDefinition;
            var csv = _coordinateSystemView(csd);
            if (csv != null)
            {
                var plotView = _createPlotView(plotDefinition, dataSource);
                if (plotView != null)
                {
                    csv._addPlotView(plotView);
                }
            }
        }

        protected ICoordinateSystemView _createCoordinateSystemView(ICoordinateSystemDefinition definition)
        {
            return definition._viewBuilder._buildCoordinateSystemView(this, definition);
        }

        protected IPlotData _createPlotData(IPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return plotDefinition._createData(dataSource);
        }

        protected IPlotView _createPlotView(IPlotDefinition definition, IDataSource dataSource)
        {
            // Plot data is created from the data source before the view, and the view receives
            // that data.
            return definition._createView(this, _createPlotData(definition, dataSource));
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // The first coordinate-system view that returns a non-null hit wins; only when none
            // hits does the base hit test run.
            foreach (var ocView in _coordinateSystemViews().concat().reverse())
            {
                var result = ocView._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Gathers, for each point view of the plot that owns a point layout list, all plot views
        /// found by each of that list's layout views.
        /// </summary>
        private List<IPlotView> _findAllPointLayoutPlotViews(IPlotView plotView)
        {
            var result = new List<IPlotView>();
            var pointViews = plotView._getPointViews();
            foreach (var pointView in pointViews)
            {
                var pointLayoutListView = pointView._pointLayoutListView();
                if (pointLayoutListView != null)
                {
                    foreach (var pointListLayoutView in pointLayoutListView._getLayoutViews())
                    {
                        result.push(pointListLayoutView._findAllPlotViews().toArray());
                    }
                }
            }

            return result;
        }

        public override void dispose()
        {
            foreach (var ocView in _coordinateSystemViews())
            {
                ocView.dispose();
            }
        }

        /// <summary>
        /// Returns true on the first plot with a selected point view, or on any nested layout view
        /// under a point that reports a selection; an empty list yields false.
        /// </summary>
        public override bool _hasSelection()
        {
            foreach (var ocView in _coordinateSystemViews())
            {
                var plotViews = ocView._getPlotViews();
                for (int index = 0; index < plotViews.Length; index += 1)
                {
                    var plotView = plotViews[index];
                    if (plotView._hasSelectedPointView())
                    {
                        return true;
                    }

                    foreach (var pointView in plotView._getPointViews())
                    {
                        var pointLayoutListView = pointView._pointLayoutListView();
                        if (pointLayoutListView != null)
                        {
                            foreach (var layoutView in pointLayoutListView._getLayoutViews())
                            {
                                if (layoutView._hasSelection())
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Visits depth-first: the callback sees a plot view before the nested layout views under
        /// its points are traversed. Cancellation is checked only before each plot view at this
        /// level and only when a context is given.
        /// </summary>
        public override void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context)
        {
            foreach (var ocView in _coordinateSystemViews())
            {
                var plotViews = ocView._getPlotViews();
                for (int index = 0; index < plotViews.Length; index += 1)
                {
                    var plotView = plotViews[index];
                    if (context != null)
                    {
                        if (context._cancel)
                        {
                            return;
                        }
                    }

                    callback(plotView, context);
                    foreach (var pointView in plotView._getPointViews())
                    {
                        var pointLayoutListView = pointView._pointLayoutListView();
                        if (pointLayoutListView != null)
                        {
                            foreach (var layoutView in pointLayoutListView._getLayoutViews())
                            {
                                layoutView._traversePlotView(callback, context);
                            }
                        }
                    }
                }
            }
        }

        public override ElementType type
        {
            get
            {
                return ElementType.PlotsPane;
            }
        }

        public override IViewModel parent
        {
            get
            {
                return _owner;
            }
        }

        public List<IPlotModel> plots
        {
            get
            {
                var result = new List<IPlotModel>();
                // A null context is passed, so this traversal cannot be cancelled and collects
                // nested plots as well.
                _traversePlotView<ITraverseContext>((plotView, context) =>
                {
                    var plotModel = _PlotViewModelUtility._toPlotModel(plotView);
                    // Plot views with no model conversion are skipped rather than added as null.
                    if (plotModel != null)
                    {
                        result.push(plotModel);
                    }
                }, null);
                return result;
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // This view answers both interface names itself; otherwise the first non-null answer
            // from a coordinate-system view is used, then the base class.
            if (name == IQueryInterface_ || name == IPlotsPaneModel_)
            {
                return this;
            }

            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                var model = coordinateSystemView.queryInterface(name);
                if (model != null)
                {
                    return model;
                }
            }

            return base.queryInterface(name);
        }

        public override List<IPlotsPaneModel> _plotsPaneViews()
        {
            return new List<IPlotsPaneModel>() { this };
        }

        /// <summary>
        /// For each coordinate-system view, its direct plot views are added first, then the plot
        /// views nested under their points, so the order is grouped per view.
        /// </summary>
        public override List<IPlotView> _findAllPlotViews()
        {
            var plotViews = new List<IPlotView>();
            foreach (var xyview in _coordinateSystemViews())
            {
                var views = xyview._getPlotViews();
                for (int index = 0; index < views.Length; index++)
                {
                    var view = views[index];
                    plotViews.push(view);
                }

                views = xyview._getPlotViews();
                for (var i = 0; i < views.Length; i++)
                {
                    var view = views[i];
                    plotViews.push(_findAllPointLayoutPlotViews(view).toArray());
                }
            }

            return plotViews;
        }

        public override void _loadDataSource(IDataSource dataSource)
        {
            // Views are rebuilt before plot definitions are processed, because
            // _processPlotDefinition looks up the target view in this list.
            _coordinateSystemViewList = _initCoordinateSystemViews(_definition);
            var definitions = _initPlotDefinitions();
            foreach (var plotDefinition in definitions)
            {
                _processPlotDefinition(plotDefinition, dataSource);
            }
        }

        public void _loadDataSources(IDataSourceDictionary dataSources)
        {
            _coordinateSystemViewList = _initCoordinateSystemViews(_definition);
            var definitions = _initPlotDefinitions();
            foreach (var plotDefinition in definitions)
            {
                // Each plot gets the data source registered under its data schema's name rather
                // than one shared source.
                var ds = dataSources._getDataSource(plotDefinition._dataSchema._name);
                _processPlotDefinition(plotDefinition, ds);
            }
        }
    }
}
