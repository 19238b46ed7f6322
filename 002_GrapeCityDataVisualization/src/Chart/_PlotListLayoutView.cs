/*
 * Lays out, renders, hit-tests and queries a plots pane made of coordinate system views. The load
 * methods create these views from the definition's coordinate system definitions, and every later
 * call works on that shared list. Layout runs in ordered passes across all coordinate systems, and
 * rendering draws each system twice, the second time for labels. Selection checks, plot traversal
 * and plot lookup go down into the layout lists nested under point views, so plots in sub-layouts
 * count as part of this pane.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    ///<summary>
    /// _PlotListLayoutView
    ///</summary>
    public class _PlotListLayoutView<TOwnerView, TDefinition> : _BaseLayoutView<TOwnerView, TDefinition>, IPlotListLayoutView, IPlotsPaneModel, ILoadDataSource
        where TOwnerView : class, ILayoutListView
        where TDefinition : class, IPlotListLayoutDefinition
    {
        /// <summary>
        /// Stays empty until _loadDataSource or _loadDataSources adds views. Layout, render, hit
        /// test, selection and dispose act only on what is in this list.
        /// </summary>
        private List<ICoordinateSystemView> _coordinateSystemViewsField;
        ///<summary>
        ///constructor
        ///</summary>
        ///<param name="ownerView"></param>
        ///<param name="definition"></param>
        public _PlotListLayoutView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
            _coordinateSystemViewsField = new List<ICoordinateSystemView>();
        }

        ///<inheritdoc/>
        public List<ICoordinateSystemView> _coordinateSystemViews()
        {
            return _coordinateSystemViewsField;
        }

        ///<inheritdoc/>
        public IRectangle _dataLabelsRectangle()
        {
            // Data labels share the plot area's rectangle instead of having their own region.
            return _getPlotAreaView()._getRectangle();
        }

        ///<inheritdoc/>
        public override void _layoutData()
        {
            // The first pass resets every coordinate system before any plot lays out its data, so
            // no plot works against data left over from an earlier layout.
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                coordinateSystemView._resetData();
            }

            // The second pass lets each plot lay out its data. Coordinate systems are laid out
            // only after all of their plots have finished.
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                foreach (var plotView in coordinateSystemView._getPlotViews())
                {
                    plotView._layoutData();
                }
            }
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                coordinateSystemView._layoutData();
            }
        }

        ///<inheritdoc/>
        public ICoordinateSystemView _coordinateSystemView(ICoordinateSystemDefinition coordinateSystemDefinition)
        {
            // The first view wins whose definition has the same type, _hAlign and _vAlign. For
            // example, two views of the same type that differ only in _vAlign are told apart here.
            // If nothing matches, the result is null.
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                if (coordinateSystemView._getCoordinateSystemDefinition()._getType() == coordinateSystemDefinition._getType())
                {
                    if (coordinateSystemView._getCoordinateSystemDefinition()._hAlign != coordinateSystemDefinition._hAlign)
                        continue;
                    if (coordinateSystemView._getCoordinateSystemDefinition()._vAlign != coordinateSystemDefinition._vAlign)
                        continue;
                    return coordinateSystemView;
                }
            }
            return null;
        }

        ///<inheritdoc/>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The base layout runs first. Then each coordinate system is laid out in the same
            // rectangle that was passed in.
            base._layoutContent(render, rectangle, context);

            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                coordinateSystemView._layout(render, rectangle, context);
            }
        }

        ///<inheritdoc/>
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                // The first pass runs with whatever _renderLabel holds on entry. The second pass
                // forces it to true, so labels are drawn over that system's content. It is then
                // cleared, so the next system starts with false.
                coordinateSystemView._render(render, context);
                context._renderLabel = true;
                coordinateSystemView._render(render, context);
                context._renderLabel = false;
            }
        }

        ///<inheritdoc/>
        protected ICoordinateSystemView _createCoordinateSystemView(ICoordinateSystemDefinition definition)
        {
            return definition._createView(this);
        }

        ///<inheritdoc/>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Views are tried in reverse order, so the most recently added view gets the hit
            // first. The base hit test runs only if no coordinate system reports a result.
            foreach (var coordinateSystemView in _coordinateSystemViews().concat().reverse())
            {
                var result = coordinateSystemView._hitTest(point, currentZLevel, prediction);
                if (result != null)
                    return result;
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Collects every plot view found in the nested layout lists of this plot's point views.
        /// Point views with no nested layout list are skipped.
        /// </summary>
        private List<IPlotView> _findSubPlotViews(IPlotView plotView)
        {
            var result = new List<IPlotView>();
            foreach (var pointView in plotView._getPointViews())
            {
                var plotListLayoutView = pointView._pointLayoutListView();
                if (plotListLayoutView == null)
                    continue;
                foreach (var view in plotListLayoutView._getLayoutViews())
                {
                    result.push(view._findAllPlotViews().toArray());
                }
            }
            return result;
        }

        ///<inheritdoc/>
        public override void dispose()
        {
            // Disposes only the coordinate system views held in the list.
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                coordinateSystemView.dispose();
            }
        }

        ///<inheritdoc/>
        public override bool _hasSelection()
        {
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                foreach (var plotView in coordinateSystemView._getPlotViews())
                {
                    // Returns true as soon as a plot has a selected point view. Otherwise it
                    // checks the nested layouts under that plot's point views.
                    if (plotView._hasSelectedPointView())
                        return true;

                    foreach (var pointView in plotView._getPointViews())
                    {
                        var plotListLayoutView = pointView._pointLayoutListView();
                        if (plotListLayoutView == null)
                            continue;

                        foreach (var layoutView in plotListLayoutView._getLayoutViews())
                        {
                            if (layoutView._hasSelection())
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        ///<inheritdoc/>
        public override void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context)
        {
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                foreach (var plotView in coordinateSystemView._getPlotViews())
                {
                    // A null context cannot cancel the walk. A set _cancel is checked before each
                    // plot at every nesting level, so once a nested callback sets it, no further
                    // plots are visited.
                    if (context != null)
                    {
                        if (context._cancel)
                            return;
                    }

                    // Depth-first pre-order: the callback sees a plot before any plot in the
                    // layouts nested under its point views.
                    callback(plotView, context);

                    foreach (var pointView in plotView._getPointViews())
                    {
                        var plotListLayoutView = pointView._pointLayoutListView();
                        if (plotListLayoutView == null)
                            continue;

                        foreach (var layoutView in plotListLayoutView._getLayoutViews())
                        {
                            layoutView._traversePlotView(callback, context);
                        }
                    }
                }
            }
        }

        ///<inheritdoc/>
        public override List<IPlotsPaneModel> _plotsPaneViews()
        {
            return new List<IPlotsPaneModel>() { this };
        }

        ///<inheritdoc/>
        public override List<IPlotView> _findAllPlotViews()
        {
            var result = new List<IPlotView>();
            // Within each coordinate system, the direct plots come first and their nested plots
            // follow. For example, plots A and B give A, B, then A's sub-plots, then B's
            // sub-plots.
            foreach (var coordinateSystemView in _coordinateSystemViews())
            {
                var plots = coordinateSystemView._getPlotViews();
                foreach (var plotView in plots)
                {
                    result.push(new[] { plotView});
                }
                foreach (var plotView in plots)
                {
                    result.push(_findSubPlotViews(plotView).toArray());
                }
            }
            return result;
        }

        ///<inheritdoc/>
        public override void _loadDataSource(IDataSource dataSource)
        {
            // Each call appends newly created views without clearing earlier ones. A definition
            // whose _createView returns null adds nothing. Each view is added to the list before
            // it loads its data.
            foreach (var coordinateSystemDefinition in _definition._coordinateSystemDefinitions)
            {
                var view = _createCoordinateSystemView(coordinateSystemDefinition);
                if (view != null)
                {
                    _coordinateSystemViews().push(new[] { view });
                    view._loadDataSource(dataSource);
                }
            }
        }

        ///<inheritdoc/>
        public void _loadDataSources(IDataSourceDictionary dataSources)
        {
            // This follows the same creation path as _loadDataSource, except that each view
            // receives the whole data source dictionary.
            foreach (var coordinateSystemDefinition in _definition._coordinateSystemDefinitions)
            {
                var view = _createCoordinateSystemView(coordinateSystemDefinition);
                if (view != null)
                {
                    _coordinateSystemViews().push(new[] { view });
                    view._loadDataSources(dataSources);
                }
            }
        }

        ///<inheritdoc/>
        public override ElementType type
        {
            get
            {
                return ElementType.PlotsPane;
            }
        }

        ///<inheritdoc/>
        public override IViewModel parent
        {
            get
            {
                // The parent is whatever view model _ViewUtility finds from the owner view.
                return _ViewUtility._findViewModel(_owner);
            }
        }

        ///<inheritdoc/>
        public List<IPlotModel> plots
        {
            get
            {
                var result = new List<IPlotModel>();
                // The context passed is null, so the traversal is never cancelled. Plots from
                // nested layouts are included, and plot views that map to no model are left out.
                _traversePlotView<ITraverseContext>((plotView, traverseContext) =>
                {
                    var plot = _ViewModelUtility._toPlotModel(plotView);
                    if (plot != null)
                    {
                        result.push(new[] { plot });
                    }
                }, null);
                return result;
            }
        }

        ///<inheritdoc/>
        public override IQueryInterface queryInterface(string name)
        {
            // Any of the three interface names returns this view. All other names are left to the
            // base class.
            if (name == _QueryInterfaceName._Plots.iname 
                || name ==  _QueryInterfaceName._PlotsPane.iname
                || name == _QueryInterfaceName._PlotListLayoutView.iname)
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
