/*
 * Builds and exposes the view tree for a hierarchical plot. The constructor asks the plot data for
 * its root point data, has the subclass create a root point view from it, then walks that tree
 * once to cache a flat list of every point view below the root. Traversal, selection checks and
 * the root model all go through the root view. When the data has no root, they yield nothing,
 * false or null. The layout policy and string formatting are built from the definition's plugins
 * on first request and reused afterwards.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseHierarchicalPlotView<TOwnerView, TPointView> : _BasePlotView<TOwnerView, IHierarchicalPlotDefinition, IHierarchicalPlotData, TPointView>, IHierarchicalPlotView where TOwnerView : IPlotListLayoutView where TPointView : IHierarchicalPointView
    {
        protected TPointView _rootPointView;
        private IStringFormatting _stringFormattingInstance;
        private IHierarchicalPointViewLayoutPolicy _pointViewLayoutPolicy;

        protected readonly System.Collections.Generic.List<IPointView> _pointViews;

        /// <summary>
        /// Subclasses supply the concrete root view. It is called from this base constructor, so an
        /// override runs before the subclass's own constructor body and cannot rely on state that
        /// body sets.
        /// </summary>
        protected abstract TPointView _createRootPointView(IBaseHierarchicalPointData dataModel);

        public _BaseHierarchicalPlotView(TOwnerView layoutView, IHierarchicalPlotDefinition definition, IHierarchicalPlotData plotData) : base(layoutView, definition, plotData)
        {
            IRootHierarchicalPointData dataModelRoot = plotData._getRootPointData();
            _stringFormattingInstance = null;
            this._rootPointView = dataModelRoot != null ? this._createRootPointView(dataModelRoot) : default(TPointView);

            // This must come after the root is created, because collection traverses from
            // _rootPointView. With no root the cached list stays empty.
            this._pointViews = this._collectPointViews();
        }

        private System.Collections.Generic.List<IPointView> _collectPointViews()
        {
            System.Collections.Generic.List<IPointView> pointViews = new System.Collections.Generic.List<IPointView>();

            // A null context is passed and the second callback argument is ignored, since
            // collection needs only each visited view.
            this._traversePointView<ITraverseContext>((p1, p2) =>
            {
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IPointView>(pointViews, new IPointView[] { p1 });
            }, null);

            return pointViews;
        }

        public IHierarchicalPlotDefinition _getHierarchicalPlotDefinition()
        {
            return _definition;
        }

        public IHierarchicalPlotData _getHierarchicalPlotDataModel()
        {
            return _dataModel;
        }

        public IHierarchicalPointView _getRootPointView()
        {
            return this._rootPointView as IHierarchicalPointView;
        }

        public IHierarchicalPointViewLayoutPolicy _getPointViewLayoutPolicy()
        {
            // The policy is built once on first call and cached. Later changes to the definition's
            // plugins do not rebuild it.
            if (_pointViewLayoutPolicy == null)
            {
                _pointViewLayoutPolicy = _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection._buildInHierarchicalPointViewLayoutPolicyBuilders().hierarchicalPointViewLayoutPolicy(this, _definition._plotConfigOption.plugins, _definition._pluginCollection);
            }

            return _pointViewLayoutPolicy;
        }

        public IStringFormatting _stringFormatting()
        {
            if (_stringFormattingInstance == null)
            {
                _stringFormattingInstance = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
            }

            return this._stringFormattingInstance;
        }

        public override System.Collections.Generic.List<IPointView> _getPointViews()
        {
            return this._pointViews;
        }

        public override void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context)
        {
            if (this._rootPointView != null)
            {
                var rootPointView = this._rootPointView as IHierarchicalPointView;
                rootPointView._traverseHierarchicalPointView<TContext>((i1, i2) =>
                {
                    // The root itself is skipped, so callers and the cached _pointViews see only
                    // views beneath it.
                    if (!object.ReferenceEquals(i1, rootPointView))
                    {
                        callback(i1, i2);
                    }
                }, context);
            }
        }

        public bool _hasSelection()
        {
            return _hasSelectedPointView();
        }

        public override bool _hasSelectedPointView()
        {
            return this._rootPointView != null ? this._rootPointView._hasSelectedPointView() : false;
        }

        /// <summary>
        /// A new model is converted from the root view on every read. It is null when there is no
        /// root.
        /// </summary>
        public IHierarchicalPointModel root { get { return this._rootPointView != null ? _HierarchicalViewModelUtility._toHierarchicalPointModel(this._rootPointView) : null; } }

        public override IQueryInterface queryInterface(string name)
        {
            // A query for this base class name returns this object. Any other name falls back to
            // the base implementation.
            if (name == "_BaseHierarchicalPlotView")
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
