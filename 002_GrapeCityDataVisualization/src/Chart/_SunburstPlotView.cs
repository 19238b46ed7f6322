/*
 * Lays out, draws, queries and hit-tests a sunburst chart whose points form a tree under one root
 * point view. The layout step reads angle, sweep, inner radius and offset from the plot config and
 * hands them with the root to a layout chosen through the plugin collection. Drawing, querying and
 * hit testing all walk the tree through _traverseVisualPointView, which never passes the root
 * itself to the callback. Drawing defers hovered, floated and selected points so they are rendered
 * after all other points.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math=GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPlotView<TOwnerView> : _BaseHierarchicalPlotView<TOwnerView, IHierarchicalPlotDefinition, IHierarchicalPlotData, ISunburstPointView>, ISunburstPlotView where TOwnerView : class, IPlotListLayoutView
    {
        /// <summary>
        /// Built once in the constructor from the configured plugins and returned unchanged by
        /// _getPointVisibilityPolicy.
        /// </summary>
        private readonly IPointVisibilityPolicy _pointVisibilityPolicy;

        public _SunburstPlotView(TOwnerView ownerView, IHierarchicalPlotDefinition definition, IHierarchicalPlotData plotData) : base(ownerView, definition, plotData)
        {
            // Reverses the point view list filled by the base constructor before the visibility
            // policy is built for this view.
            _pointViews.reverse();

            _pointVisibilityPolicy = _BuildInPointVisibilityPolicyBuilderCollection._buildInPointVisibilityPolicyBuilders().
                pointVisibilityPolicy(this, definition._plotConfigOption.plugins, definition._pluginCollection);
        }

        protected override string _createIdentityContent()
        {
            // Prefixing a sunburst-specific tag before hashing keeps this identity distinct from
            // other plot views that share the same base content.
            var identityContent = base._createIdentityContent();
            return _Utility._hashCode("sunburstplotview" + identityContent);
        }

        protected override ISunburstPointView _createRootPointView(IBaseHierarchicalPointData dataModel)
        {
            // The root point view is created with a null parent, as it sits at the top of the
            // tree.
            return new _SunburstPointView<_SunburstPlotView<TOwnerView>>(this, null, dataModel);
        }

        public override IDataLabelsRender _getDataLabelsRender()
        {
            return new _SunburstDataLabelsRender();
        }

        /// <summary>
        /// Cache for _offset; it stays null until a usable first offset entry is found.
        /// </summary>
        private double? _offset_;

        private double? _offset()
        {
            // When the config has no offset list, an empty one, or a null first entry, nothing is
            // cached, so null is returned and the lookup runs again on the next call.
            if (_offset_ == null)
            {
                var offset = _definition._plotConfigOption.offset;
                if (offset != null)
                {
                    if (offset.Count > 0)
                    {
                        var offsetFirst = offset.get(0);
                        if (offsetFirst != null)
                        {
                            var offsetValue = offsetFirst.value;

                            if (offsetValue > 1)
                            {
                                offsetValue = 1;
                            }
                            else
                            {
                                if (offsetValue < 25)
                                {
                                    offsetValue = 25;
                                }
                            }

                            _offset_ = offsetValue;
                        }
                    }
                }
            }

            return _offset_;
        }

        /// <summary>
        /// A missing inner radius in the config is treated as 0.
        /// </summary>
        protected double _innerRadius()
        {
            var innerRadius = _definition._plotConfigOption.innerRadius;
            if (innerRadius != null)
            {
                return innerRadius.Value;
            }

            return 0;
        }

        /// <summary>
        /// Evaluates the condition against every non-root point and returns the matches in the
        /// order of the deep-last traversal (reserve is false).
        /// </summary>
        public override List<IPointView> _query(string condition)
        {
            var pluginCollection = _definition._pluginCollection;

            var vectorConditionalRule = new _VectorConditionalRule(condition, pluginCollection);

            var points = new List<IPointView>();
            this._traverseVisualPointView<ITraverseContext>((point, context) =>
            {
                if (vectorConditionalRule.evaluate(point))
                {
                    points.Add(point);
                }
            }, false, null);

            return points;
        }

        /// <summary>
        /// Converts the configured sweep from degrees to radians, so a sweep of 360 gives 2π.
        /// </summary>
        protected double _sweep()
        {
            var sweep = _definition._plotConfigOption.sweep * Math.PI / 180.0;
            return sweep;
        }

        /// <summary>
        /// Converts degrees to radians and adds π/2, so a configured start angle of 0 yields about
        /// 1.5708 radians.
        /// </summary>
        protected double _startAngle()
        {
            var startAngle = _definition._plotConfigOption.startAngle * Math.PI / 180.0 + Math.PI * 0.5;
            return startAngle;
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel,
            IPrediction<IHitTestResult> prediction)
        {
            var rootPointView = _rootPointView;
            if (rootPointView == null)
            {
                return null;
            }

            // Points on other z-levels are ignored, and so is a plot with no root; both cases
            // return null without trying the base hit test.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var innerRectangle = _rectangle();
            if (innerRectangle != null)
            {
                // Point views are tested only when the point lies inside the plot rectangle;
                // otherwise the base hit test is used directly.
                if (innerRectangle.contains(point))
                {
                    var hitTestTraverseContext = new _HitTestTraverseContext();
                    this._traverseVisualPointView<IHitTestTraverseContext>((p, c) =>
                    {
                        // Each visited point writes its result into the shared context, and the
                        // first non-null result also sets _cancel on that context.
                        c._hitTestResult = p._hitTest(point, currentZLevel, prediction);
                        if (c._hitTestResult != null)
                        {
                            c._cancel = true;
                        }
                    }, true, hitTestTraverseContext);

                    if (hitTestTraverseContext._hitTestResult != null)
                    {
                        return hitTestTraverseContext._hitTestResult;
                    }
                }
            }

            // Reached when the point is outside the rectangle or no point view was hit.
            return base._hitTest(point, currentZLevel, prediction);
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var defaultBuildInSunburstPlotViewLayoutBuilderCollection = _BuildInSunburstPlotViewLayoutBuilderCollection._defaultBuildInSunburstPlotViewLayoutBuilderCollection();

            ISunburstPlotViewLayout layout = null;

            var rootPointView = _rootPointView;
            if (rootPointView != null)
            {
                // Text and data point styles are applied inside a transform so restoreTransform
                // undoes them before the base layout runs.
                render.beginTransform();
                {
                    _OptionUtility._applyTextStyleOption(render, _definition._plotConfigOption.textStyle);
                    _OptionUtility._applyDataPointStyleOption(render, _definition._plotConfigOption.style);

                    if (layout == null)
                    {
                        // The layout is picked from the built-in sunburst layout builders using
                        // the configured plugins.
                        layout = defaultBuildInSunburstPlotViewLayoutBuilderCollection._sunburstPlotViewLayout(this,
                            _definition._plotConfigOption.plugins, _definition._pluginCollection);
                    }

                    if (layout != null)
                    {
                        // _offset() may be null here when no usable offset is configured.
                        layout._layout(render, rectangle, context, rootPointView, _startAngle(), _sweep(),
                            _innerRadius(), _offset());
                    }
                }
                render.restoreTransform();
                // Base layout runs only when a root point view exists; with no root, neither the
                // sunburst layout nor the base layout runs.
                base._layoutContent(render, rectangle, context);
            }
        }

        public ISunburstPointView _getRootSunburstPointView()
        {
            return _rootPointView;
        }

        public IPointVisibilityPolicy _getPointVisibilityPolicy()
        {
            return _pointVisibilityPolicy;
        }

        /// <summary>
        /// Visits every point view except the root; reserve true uses _traversePointView, false
        /// uses _deepLastTraversePointView, and the context is handed to the root's traversal
        /// method unchanged.
        /// </summary>
        public void _traverseVisualPointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback,
            bool reserve, TContext context) where TContext:class, ITraverseContext
        {
            var rootPointView = _rootPointView;
            if (rootPointView != null)
            {
                if (reserve)
                {
                    rootPointView._traversePointView(
                        (point, c) =>
                        {
                            if (point != this._rootPointView)
                            {
                                callback(point, c);
                            }
                        }, context);
                }
                else
                {
                    rootPointView._deepLastTraversePointView(
                        (point, c) =>
                        {
                            if (point != this._rootPointView)
                            {
                                callback(point, c);
                            }
                        }, context);
                }
            }
        }

        /// <summary>
        /// Renders points in four passes inside one transform: regular points during traversal,
        /// then hovered, floated and selected points in that order, so selected points are drawn
        /// last.
        /// </summary>
        public override void _draw(IRender render, IRenderContext context)
        {
            var layerListForHover = new List<ISunburstPointView>();
            var layerListForFloat = new List<ISunburstPointView>();
            var layerListForSelected = new List<ISunburstPointView>();

            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _definition._plotConfigOption.textStyle);
            _OptionUtility._applyDataPointStyleOption(render, _definition._plotConfigOption.style);

            _traverseVisualPointView<ITraverseContext>((point, c) =>
            {
                // Hovered and floated points are deferred only when the hover behavior policy
                // changes view order; otherwise they fall through to the later checks.
                if (point._isHover())
                {
                    if (_definition._hoverBehaviorPolicy._changeVisualViewOrder)
                    {
                        layerListForHover.push(point);
                        return;
                    }
                }

                // A point that is both hovered and floated goes only into the hover list when view
                // order changes, because the hover branch returns first.
                if (point._floated)
                {
                    if (_definition._hoverBehaviorPolicy._changeVisualViewOrder)
                    {
                        layerListForFloat.push(point);
                        return;
                    }
                }

                // Selected points are always deferred, whatever the hover policy says.
                if (point._isSelected())
                {
                    layerListForSelected.push(point);
                    return;
                }

                // Reached only by points with no deferral, so each point is rendered exactly once
                // in this method.
                point._render(render, context);
            }, false, null);

            layerListForHover.forEach(p =>
            {
                p._render(render, context);
            });

            layerListForFloat.forEach(p =>
            {
                p._render(render, context);
            });

            layerListForSelected.forEach(p =>
            {
                p._render(render, context);
            });

            // Restores the transform opened at the start of drawing, undoing the text and data
            // point styles applied there.
            render.restoreTransform();
        }
    }
}
