/*
 * Builds and exposes the view tree of a hierarchical plot, rooted at one point view that a derived
 * class creates from the plot data's root point data. The constructor creates that root, when
 * there is one, and then walks the tree once to cache a flat list of every point view below the
 * root. The root is left out of that list and out of every traversal callback. The layout policy
 * and the string formatter are each built lazily on first request and then reused. Selection
 * checks and the root model both go through the root point view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseHierarchicalPlotView<TOwnerView, TDefinition, TData, TPointView> : _BasePlotView<TOwnerView, TDefinition, TData>, IHierarchicalPlotView
        where TOwnerView : class, IPlotListLayoutView
        where TDefinition : class, IHierarchicalPlotDefinition
        where TData : class, IHierarchicalPlotData
        where TPointView: class, IHierarchicalPointView
    {
        public _BaseHierarchicalPlotView(TOwnerView ownerView, TDefinition definition, TData plotData)
            : base(ownerView, definition, plotData)
        {
            var rootPointData = plotData._getRootPointData();
            this._stringFormattingObject = null;
            // When the plot data has no root, the root stays null and the point-view list ends up
            // empty. The abstract factory is called from this constructor, so an override runs
            // before the derived class's constructor body and must not rely on that class's
            // fields.
            this._rootPointView = rootPointData != null ? _createRootPointView(rootPointData) : default;
            // This must come after the root is assigned, because the collection walks the tree
            // from _rootPointView. The list is built once here and is not refreshed later.
            this._pointViews = this._collectPointViews();
        }
        protected TPointView _rootPointView;

        protected readonly List<IPointView> _pointViews;

        protected abstract TPointView _createRootPointView(IBaseHierarchicalPointData dataModel);

        private List<IPointView> _collectPointViews()
        {
            var pointviews = new List<IPointView>();
            this._traversePointView<ITraverseContext>(
                (pointView, _) =>
                {
                    pointviews.push(pointView);
                },
                null
            );
            return pointviews;
        }

        public IHierarchicalPlotDefinition _getHierarchicalPlotDefinition()
        {
            return (IHierarchicalPlotDefinition)this._definition;
        }

        public IHierarchicalPlotData _getHierarchicalPlotDataModel()
        {
            return (IHierarchicalPlotData)this._data;
        }

        public IHierarchicalPointView _getRootPointView()
        {
            return (IHierarchicalPointView)this._rootPointView;
        }

        private IHierarchicalPointViewLayoutPolicy _hierarchicalLayoutPolicyObject;

        public IHierarchicalPointViewLayoutPolicy _getPointViewLayoutPolicy()
        {
            // Built on the first call from the plot definition's plugin options and plugin
            // collection, then cached for later calls.
            if (this._hierarchicalLayoutPolicyObject == null)
            {
                this._hierarchicalLayoutPolicyObject = _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection
                    ._buildInHierarchicalPointViewLayoutPolicyBuilders()
                    .hierarchicalPointViewLayoutPolicy(this, this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
            }
            return this._hierarchicalLayoutPolicyObject;
        }

        private IStringFormatting _stringFormattingObject;

        public IStringFormatting _stringFormatting()
        {
            if (this._stringFormattingObject == null)
            {
                // Built on first use from the definition's plugin collection, with a null first
                // argument, then cached.
                this._stringFormattingObject = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definition._pluginCollection);
            }
            return this._stringFormattingObject;
        }

        public override List<IPointView> _getPointViews()
        {
            return this._pointViews;
        }

        public override void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context)
        {
            if (this._rootPointView != null)
            {
                var root = (IHierarchicalPointView)this._rootPointView;

                root._traverseHierarchicalPointView(
                    (hp, any) =>
                    {
                        // Only descendants of the root reach the callback. For example, a root
                        // with two children and one grandchild produces three calls.
                        if (hp != root)
                        {
                            callback(hp, any);
                        }
                    },
                    context
                );
            }
        }

        public override bool _hasSelection()
        {
            // A plot without a root never reports a selection.
            if (this._rootPointView != null)
            {
                return this._rootPointView._hasSelection();
            }
            return false;
        }

        public IHierarchicalPointModel root
        {
            get
            {
                // Converts the root view into a model on each read, or gives null when there is no
                // root.
                return this._rootPointView != null ? _HierarchicalViewModelUtility._toHierarchicalPointModel((IViewModel)this._rootPointView) : null;
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The name must match exactly; any other name is passed on to the base lookup.
            if (name == "IHierarchicalPlotView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
