/*
 * Builds a plot view over hierarchical data. The constructor turns the data's root point into a
 * root point view through the subclass's factory, then flattens every descendant of that root into
 * a list that is kept. Traversal, selection checks and the public root model all go through the
 * root point view, and without a root they yield nothing, false or null. The layout policy and
 * string formatting are built lazily from the definition's plugins and reused on later calls.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseHierarchicalPlotView<TOwnerView, TDefinition, TData, TPointView> : _BasePlotView<TOwnerView, TDefinition, TData>,
        IHierarchicalPlotView, IPlotView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView,
        IViewWithHasSelection, IWithLabelViewTraversal,
        IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption, IWithHoverStyleOption,
        IHierarchicalPlotModel, IPlotModel
        where TOwnerView : class, IPlotListLayoutView
        where TDefinition : class, IHierarchicalPlotDefinition
        where TData : class, IHierarchicalPlotData
        where TPointView : class, IHierarchicalPointView

    {

        /// <summary>
        /// Null when the plot data has no root point; the members below check this before using it.
        /// </summary>
        protected TPointView _rootPointView;
        /// <summary>
        /// Filled once in the constructor and returned as-is by _getPointViews, so it holds the
        /// tree as it stood at construction.
        /// </summary>
        protected readonly List<IPointView> _pointViews;
        private IStringFormatting _stringFormat;
        private IHierarchicalPointViewLayoutPolicy _pointViewLayoutPolicy;

        /// <summary>
        /// Subclasses turn the root point data into their own point view type; the constructor
        /// calls this only when the data has a root.
        /// </summary>
        protected abstract TPointView _createRootPointView(IBaseHierarchicalPointData dataModel);

        public _BaseHierarchicalPlotView(TOwnerView ownerView, TDefinition definition, TData plotData) : base(ownerView, definition, plotData)
        {
            var rootPointData = plotData._getRootPointData();
            _stringFormat = null;
            _rootPointView = (rootPointData != null) ? _createRootPointView(rootPointData) : null;
            // Must come after _rootPointView is assigned, because the traversal reads that field;
            // run any earlier, the list would come out empty.
            _pointViews = _computePointViews();
        }

        /// <summary>
        /// Collects the views in the order _traversePointView visits them, passing a null context.
        /// </summary>
        private List<IPointView> _computePointViews()
        {
            var result = new List<IPointView>();
            _traversePointView<ITraverseContext>(
              (v, _) =>
              {
                  result.push(v);
              },
              null
            );
            return result;
        }

        public IHierarchicalPlotDefinition _getHierarchicalPlotDefinition()
        {
            return (IHierarchicalPlotDefinition)_definition;
        }

        public IHierarchicalPlotData _getHierarchicalPlotDataModel()
        {
            return (IHierarchicalPlotData)_data;
        }

        public IHierarchicalPointView _getRootPointView()
        {
            return (IHierarchicalPointView)_rootPointView;
        }

        public IHierarchicalPointViewLayoutPolicy _getPointViewLayoutPolicy()
        {
            if (_pointViewLayoutPolicy == null)
            {
                // Built on the first request from the definition's plot config plugins and plugin
                // collection, then reused for as long as it stays non-null.
                _pointViewLayoutPolicy = _BuildInHierarchicalPointViewLayoutPolicyBuilderCollection._buildInHierarchicalPointViewLayoutPolicyBuilders().hierarchicalPointViewLayoutPolicy(this, _definition._plotConfigOption.plugins, _definition._pluginCollection);
            }
            return _pointViewLayoutPolicy;

        }

        public IStringFormatting _stringFormatting()
        {
            if (_stringFormat == null)
            {
                // Follows the same lazy pattern as the layout policy, using the default builders
                // with a null first argument.
                _stringFormat = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
            }
            return _stringFormat;
        }

        public override List<IPointView> _getPointViews()
        {
            return _pointViews;
        }
        /// <summary>
        /// Walks the root's subtree but skips the root itself, so callbacks and the flattened point
        /// list see only its descendants; with no root, nothing is visited.
        /// </summary>
        public override void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context)
        {
            if (_rootPointView != null)
            {
                var rootPointView = (IHierarchicalPointView)_rootPointView;
                rootPointView._traverseHierarchicalPointView<TContext>(
                    (v, ctx) =>
                    {
                        if (v != rootPointView)
                        {
                            callback(v, ctx);
                        }
                    },
                    context
                );
            }
        }

        /// <summary>
        /// Delegates to the root point view, which answers for the whole hierarchy beneath it.
        /// </summary>
        public override bool _hasSelection()
        {
            if (_rootPointView != null)
            {
                return _rootPointView._hasSelectedPointView();
            }
            else
            {
                return false;
            }
        }

        public IHierarchicalPointModel root
        {
            get
            {
                // Converted into a model on each read rather than cached.
                return _rootPointView != null ?
                    _HierarchicalViewModelUtility._toHierarchicalPointModel((IViewModel)_rootPointView) :
                    null;
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Exact, case-sensitive name match; any other name falls back to the base lookup.
            if (name == "_IBaseHierarchicalPlotView")
            {
                return this;
            }
            else
            {
                return base.queryInterface(name);
            }
        }
    }
}
