/*
 * Lays out, draws and hit-tests a treemap plot built from hierarchical point data. The constructor
 * resolves a point-space policy and a point-visibility policy from the plot's plugins, and uses a
 * default visibility policy when no plugin supplies one. Layout hands the whole plot rectangle to
 * the root point view, which lays out its descendants. Drawing renders the root tree first and
 * then renders floated, selected and hovered points again so they are painted over the rest. Hit
 * tests try the root point view before the base class.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TreeMapPlotView<TOwnerView> : _BaseHierarchicalPlotView<TOwnerView, ITreeMapPointView>, ITreeMapPlotView where TOwnerView : IPlotListLayoutView
    {
        /// <summary>
        /// Resolved once in the constructor. Nothing here substitutes a default, so it can be null
        /// when no builder supplies one.
        /// </summary>
        private readonly IPointSpacePolicy _pointSpacePolicy;
        private readonly IPointVisibilityPolicy _pointVisibilityPolicy;
        public _TreeMapPlotView(TOwnerView layoutView, IHierarchicalPlotDefinition definition, IHierarchicalPlotData plotData)
            : base(layoutView, definition, plotData)
        {
            _pointSpacePolicy = _BuildInPointSpacePolicyBuilderCollection._buildInPointSpacePolicyBuilders()._pointSpacePolicy(this, definition._plotConfigOption.plugins, definition._pluginCollection);
            _pointVisibilityPolicy = _createPointVisibilityPolicy(definition);
        }
        protected override string _createIdentityContent()
        {
            var content = base._createIdentityContent();
            // Prefixing "treemap" before hashing keeps this identity apart from a hash of the same
            // base content without the prefix.
            return _Utility._hashCode("treemap" + content);
        }
        protected override ITreeMapPointView _createRootPointView(IBaseHierarchicalPointData dataModel)
        {
            return new _TreeMapPointView(this, null, dataModel, null);
        }
        #region Style
        IStyle _defaultStyleCache;
        /// <summary>
        /// Built once with 12px white text. _draw applies it before the configured options, so
        /// those options are applied on top of it.
        /// </summary>
        protected IStyle _defaultStyle()
        {
            if (_defaultStyleCache == null)
            {
                _defaultStyleCache = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _defaultStyleCache.fontSize = "12px";
                _defaultStyleCache.textFill = "#fff";
            }
            return _defaultStyleCache;
        }
        #endregion
        #region _PointVisibilityPolicy
        private IPointVisibilityPolicy _createPointVisibilityPolicy(IPlotDefinition definition)
        {
            var policy = _BuildInPointVisibilityPolicyBuilderCollection._buildInPointVisibilityPolicyBuilders().pointVisibilityPolicy(this, definition._plotConfigOption.plugins, definition._pluginCollection);
            if (policy == null) return new _DefaultTreeMapPointVisibilityPolicy();
            return policy;
        }
        #endregion
        #region IView:HitTest
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only answers for its own z-level. Any other level gets null without the point being
            // checked.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            var bounds = _rectangle();
            if (bounds != null)
            {
                if (bounds.contains(point))
                {
                    var rootPointView = _rootPointView;
                    if (rootPointView != null)
                    {
                        // A point-level hit wins. When the point is outside the bounds, the root
                        // hits nothing, or there is no root, the base class test decides.
                        var result = rootPointView._hitTest(point, currentZLevel, prediction);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
            return base._hitTest(point, currentZLevel, prediction);
        }
        #endregion
        #region _DrawContext
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var rootPointView = _rootPointView;
            if (rootPointView != null)
            {
                render.beginTransform();
                // The plot's style and text options are applied inside a transform, so the root's
                // layout measures with them and the render state is restored afterwards.
                _OptionUtility._applyDataPointStyleOption(render, _definition._plotConfigOption.style);
                _OptionUtility._applyTextStyleOption(render, _definition._plotConfigOption.textStyle);
                rootPointView._setLayoutRectangle(rectangle);
                rootPointView._layout(render, context);
                render.restoreTransform();
                // Base layout runs only when a root view exists.
                base._layoutContent(render, rectangle, context);
            }
        }
        #endregion
        #region _DrawContext
        public ITreeMapPlotDefinition _getTreeMapPlotDefinition()
        {
            return _definition as ITreeMapPlotDefinition;
        }
        public ITreeMapPointView _getRootTreeMapPointView()
        {
            return _rootPointView;
        }
        public IPointSpacePolicy _getPointSpacePolicy()
        {
            return _pointSpacePolicy;
        }
        public IPointVisibilityPolicy _getPointVisibilityPolicy()
        {
            return _pointVisibilityPolicy;
        }
        public override void _draw(IRender render, IRenderContext context)
        {
            var rootPointView = _rootPointView;
            if (rootPointView != null)
            {
                render.beginTransform();
                // Styles are stacked from the built-in default, through the global config options,
                // to the plot's own options, each applied after the one before.
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyAllStyle(render, _defaultStyle());
                _OptionUtility._applyStyleOption(render, _definition._getDvConfigOption().style);
                _OptionUtility._applyTextStyleOption(render, _definition._getDvConfigOption().textStyle);
                _OptionUtility._applyDataPointStyleOption(render, _definition._plotConfigOption.style);
                _OptionUtility._applyTextStyleOption(render, _definition._plotConfigOption.textStyle);
                var hovers = new List<IHierarchicalPointView>();
                var selecteds = new List<IHierarchicalPointView>();
                var floateds = new List<IHierarchicalPointView>();
                // Each point goes into at most one list, checked in the order selected, hovered,
                // floated. A point that is both selected and hovered is therefore redrawn only in
                // the selected pass.
                rootPointView._traverseHierarchicalPointView<ITraverseContext>((item, _) =>
                {
                    if (item._isSelected())
                    {
                        selecteds.push(item);
                        return;
                    }
                    if (item._isHover())
                    {
                        hovers.push(item);
                        return;
                    }
                    if (item._floated)
                    {
                        floateds.push(item);
                        return;
                    }
                }, null);
                // The flag is raised only around the full-tree render, so the later redraw passes
                // see it cleared.
                context._ignored = true;
                rootPointView._render(render, context);
                context._ignored = false;
                // Redrawing in the order floated, selected, hovered leaves hovered points painted
                // last and therefore on top.
                foreach (var item in floateds)
                {
                    item._render(render, context);
                }
                foreach (var item in selecteds)
                {
                    item._render(render, context);
                }
                foreach (var item in hovers)
                {
                    item._render(render, context);
                }
                render.restoreTransform();
            }
        }
        #endregion
    }
}
