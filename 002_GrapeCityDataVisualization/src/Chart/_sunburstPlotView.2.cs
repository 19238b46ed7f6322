/*
 * Runs a sunburst plot over a tree of point views that hangs from a root point view, handling its
 * layout, queries, hit tests and drawing. Layout reads the start angle, sweep, inner radius and a
 * clamped offset from the plot config. It passes them, with the root, to a layout object that the
 * built-in builders pick from the plot's plugins. Querying, hit testing and drawing all walk the
 * tree through _traverseVisualPointView, which never passes the root itself to the callback.
 * Drawing holds back selected, floated and hovered points so they are painted after the others.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPlotView<TOwnerView> : _BaseHierarchicalPlotView<TOwnerView, ISunburstPointView>, ISunburstPlotView where TOwnerView : IPlotListLayoutView
    {
        /// <summary>
        /// Built once in the constructor from the plot's plugins and handed out unchanged by
        /// _getPointVisibilityPolicy.
        /// </summary>
        private readonly IPointVisibilityPolicy pointVisibilityPolicy;
        /// <summary>
        /// Cached clamped offset. It stays null while no first offset entry is configured, so
        /// _getOffset reads the config again on each call in that case.
        /// </summary>
        private double? offsetValue;
        public _SunburstPlotView(TOwnerView layoutView, IHierarchicalPlotDefinition definition, IHierarchicalPlotData plotData) : base(layoutView, definition, plotData)
        {
            // Reverses the base-built _pointViews list in place, giving the opposite of the order
            // the base constructor produced.
            _pointViews.reverse();
            pointVisibilityPolicy = _BuildInPointVisibilityPolicyBuilderCollection._buildInPointVisibilityPolicyBuilders().pointVisibilityPolicy(this, definition._plotConfigOption.plugins, definition._pluginCollection);
        }
        protected override string _createIdentityContent()
        {
            // The empty interpolated prefix adds nothing, so the result is the hash of the base
            // identity string.
            return _Utility._hashCode(
                $"" + base._createIdentityContent());
        }
        protected override ISunburstPointView _createRootPointView(IBaseHierarchicalPointData dataModel)
        {
            // The root point view is created with a null parent and a null final argument.
            return new _SunburstPointView(this, null, dataModel, null);
        }
        public override IDataLabelsRender _getDataLabelsRender()
        {
            return new _SunburstDataLabelsRender();
        }
        /// <summary>
        /// Returns the value of the first offset entry clamped to 0..25 (40 becomes 25, -3 becomes
        /// 0) and caches it. It returns null when the list is null or empty or its first entry is
        /// null.
        /// </summary>
        private double? _getOffset()
        {
            if (this.offsetValue == null)
            {
                var offset = this._definition._plotConfigOption.offset;
                if (offset != null && offset.Count > 0)
                {
                    var offset0 = offset.get(0);
                    if (offset0 != null)
                    {
                        var value = offset0.value;
                        if (value > 25) value = 25;
                        if (value < 0) value = 0;
                        this.offsetValue = value;
                    }
                }
            }
            return this.offsetValue;
        }
        /// <summary>
        /// Falls back to 0 when no inner radius is configured.
        /// </summary>
        protected double _innerRadius()
        {
            var innerRadius = this._definition._plotConfigOption.innerRadius;
            if (innerRadius != null)
            {
                return innerRadius.Value;
            }
            return 0;
        }
        public override List<IPointView> _query(string condition)
        {
            var pluginCollection = this._definition._pluginCollection;
            // A new rule is built on each call from the condition string and the plugin
            // collection.
            var rule = new _VectorConditionalRule(condition, pluginCollection);
            var pointViews = new List<IPointView>();

            // Passing false selects the deep-last traversal, so matches are collected in that
            // order, and the root is never tested.
            this._traverseVisualPointView<ITraverseContext>((pointView, traverseContext) =>
            {
                if (rule.evaluate(pointView))
                {
                    pointViews.push(pointView);
                }
            }, false, null);
            return pointViews;
        }
        protected double _sweep()
        {
            // Converts degrees to radians, for example 360 gives 2π.
            return this._definition._plotConfigOption.sweep * Math.PI / 180;
        }
        protected double _startAngle()
        {
            // Converts to radians and adds π·270/360, which is 3π/4. A start angle of 0 therefore
            // yields about 2.356 radians.
            return this._definition._plotConfigOption.startAngle * Math.PI / 180 + Math.PI * 270 / 360;
        }
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only the plot's own z level is answered. Other levels return null without consulting
            // the base.
            if (this._zLevel == currentZLevel)
            {
                var rectangle = this._rectangle();
                if (rectangle != null && rectangle.contains(point))
                {
                    var context = new _HitTestTraverseContext();

                    // Passing true uses _traversePointView. The first point that reports a hit
                    // stores its result and sets _cancel, asking the traversal to stop there.
                    this._traverseVisualPointView<IHitTestTraverseContext>((pointView, hitTestContext) =>
                    {
                        hitTestContext._hitTestResult = pointView._hitTest(point, currentZLevel, prediction);
                        if (hitTestContext._hitTestResult != null)
                        {
                            hitTestContext._cancel = true;
                        }
                    }, true, context);
                    if (context._hitTestResult != null)
                    {
                        return context._hitTestResult;
                    }
                }

                // Reached when the point lies outside the plot rectangle or no point view was hit,
                // so the base hit test gets its chance.
                return base._hitTest(point, currentZLevel, prediction);
            }

            return null;
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Without a root nothing is laid out, not even the base content.
            if (this._rootPointView != null)
            {
                // The transform is saved and the plot's text and data point styles are applied, so
                // the layout measures with them. The state is restored before the base layout
                // runs.
                render.beginTransform();
                _OptionUtility._applyTextStyleOption(render, this._definition._plotConfigOption.textStyle);
                _OptionUtility._applyDataPointStyleOption(render, this._definition._plotConfigOption.style);
                var sunburstPlotViewLayout = _BuildInSunburstPlotViewLayoutBuilderCollection._defaultBuildInSunburstPlotViewLayoutBuilderCollection()
                    ._sunburstPlotViewLayout(this, this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
                // The builder may yield no layout. The points then go unpositioned, but the base
                // layout still runs.
                if (sunburstPlotViewLayout != null)
                {
                    sunburstPlotViewLayout._layout(render, rectangle, context, this._rootPointView,
                        this._startAngle(), this._sweep(), this._innerRadius(), this._getOffset());
                }
                render.restoreTransform();
                base._layoutContent(render, rectangle, context);
            }
        }
        public ISunburstPointView _getRootSunburstPointView()
        {
            return this._rootPointView;
        }
        public IPointVisibilityPolicy _getPointVisibilityPolicy()
        {
            return this.pointVisibilityPolicy;
        }
        /// <summary>
        /// Walks the tree in _traversePointView order when reserve is true and in
        /// _deepLastTraversePointView order when it is false. With no root the callback is never
        /// called.
        /// </summary>
        public void _traverseVisualPointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, bool reserve, TContext context) where TContext : ITraverseContext
        {
            if (this._rootPointView != null)
            {
                if (reserve)
                {
                    this._rootPointView._traversePointView<TContext>((pointView, traverseContext) =>
                    {
                        // The object casts force a reference comparison, so only the root instance
                        // itself is skipped.
                        if ((object)pointView != (object)this._rootPointView)
                        {
                            callback(pointView, traverseContext);
                        }
                    }, context);
                }
                else
                {
                    this._rootPointView._deepLastTraversePointView<TContext>((pointView, traverseContext) =>
                    {
                        if ((object)pointView != (object)this._rootPointView)
                        {
                            callback(pointView, traverseContext);
                        }
                    }, context);
                }
            }
        }
        public override void _draw(IRender render, IRenderContext context)
        {
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, this._definition._plotConfigOption.textStyle);
            _OptionUtility._applyDataPointStyleOption(render, this._definition._plotConfigOption.style);
            // Points collected here are drawn after the main pass, which puts them on top of
            // ordinary points.
            var hoverPointViews = new List<ISunburstPointView>();
            var floatedPointViews = new List<ISunburstPointView>();
            var selectedPointViews = new List<ISunburstPointView>();
            this._traverseVisualPointView<ITraverseContext>((pointView, traverseContext) =>
            {
                // Hovered and floated points are held back only when _changeVisualViewOrder is
                // set. Otherwise they fall through, and for example a hovered selected point goes
                // to the selected list.
                if (pointView._isHover())
                {
                    if (this._definition._hoverBehaviorPolicy._changeVisualViewOrder)
                    {
                        hoverPointViews.push(pointView);
                        return;
                    }

                }

                if (pointView._floated)
                {
                    if (this._definition._hoverBehaviorPolicy._changeVisualViewOrder)
                    {
                        floatedPointViews.push(pointView);
                        return;
                    }

                }

                if (pointView._isSelected())
                {
                    selectedPointViews.push(pointView);
                    return;
                }

                pointView._render(render, context);
            }, false, null);
            // Paint order is ordinary points, then selected, then floated, then hovered last, so
            // hover ends up on top.
            selectedPointViews.forEach(pointView =>
            {
                pointView._render(render, context);
            });
            floatedPointViews.forEach(pointView =>
            {
                pointView._render(render, context);
            });
            hoverPointViews.forEach(pointView =>
            {
                pointView._render(render, context);
            });
            // Undoes the style changes made at the start so later drawing is unaffected.
            render.restoreTransform();
        }
    }
}
