/*
 * Groups the legend views whose position is Float into one _FloatLegendListView per distinct
 * legends option, then passes layout, drawing, hit testing and disposal on to those list views.
 * The constructor builds the groups once, so the set of list views is fixed for the object's life.
 * Rendering and hit testing act only when the view's z level matches the current one. Drawing
 * clips every list view to the first list view's container rectangle, and hit testing asks the
 * list views in reverse order and returns the first hit.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.HtmlElementUtility;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FloatLegendLayerView : _BaseView<IPlotAreaView>, ILegendLayerView
    {
        private readonly List<_FloatLegendListView> _floatLegendListViews;
        public _FloatLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews) : base(plotAreaView)
        {
            // Each entry pairs a legends option with the legend views that share it; a linear
            // search with the option comparer finds the matching group, so entries keep first-seen
            // order.
            var info = new List<Tuple<ILegendsOption, List<ILegendView>>>();
            foreach(var legendView in legendViews)
            {
                // Legend views at any other position are left out and never reach this layer.
                if (legendView._position() == _LegendOption._Position.Float)
                {
                    var legendInfo = _Utility._find(info, a => _LegendsOptionEqualityComparer._legendsOptionEqualityComparer._equalsWith(a.Item1, legendView._legendsOption()));
                    if (legendInfo == null)
                    {
                        // A new option starts a group; e.g. views A, B, C where A and C share an
                        // option give groups [A, C] and [B].
                        info.push(Tuple.Create(legendView._legendsOption(), new List<ILegendView>{legendView}));
                    }
                    else
                    {
                        legendInfo.Item2.push(legendView);
                    }
                }
            }


            _floatLegendListViews = new List<_FloatLegendListView>();
            foreach(var legendInfo in info)
            {
                _floatLegendListViews.push(new _FloatLegendListView(this, legendInfo.Item2, legendInfo.Item1));
            }
        }
        public List<ILegendView> _getLegendViews()
        {
            var legendviews = new List<ILegendView>();
            foreach (var floatLegendlistView in _floatLegendListViews)
            {
                legendviews.push(floatLegendlistView._legendViews().toArray());
            }
            return legendviews;
        }
        public IRectangle _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Every list view lays out against the same copy of the rectangle, and that copy is
            // returned, so the caller's rectangle itself is not handed on.
            var _rect = rectangle.clone();
            foreach (var legendListView in _floatLegendListViews)
            {
                if (!(legendListView is null))
                {
                    legendListView._layout(render, _rect, context);
                }
            }
            return _rect;
        }
        public override void _render(IRender render, IRenderContext context)
        {
            if (_zLevel != context._currentZLevel)
            {
                return;
            }
            if (_floatLegendListViews.Count > 0)
            {
                // The clip area comes from the first list view only, and nothing is drawn when
                // that area has zero or negative width or height.
                var containerRect = _floatLegendListViews[0]._containerRect();
                if (containerRect.height > 0 && containerRect.width > 0)
                {
                    var clippingRegion = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(containerRect.left, containerRect.top, containerRect.width, containerRect.height);
                    render.drawGroup(null, clippingRegion, null, (groupRender) =>
                    {
                        foreach (var floatLegendListView in _floatLegendListViews)
                        {
                            floatLegendListView._render(groupRender, context);
                        }
                    });
                }
            }

        }
        public override IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            IHitTestResult? hitTestResult = null;
            // slice copies the list so reverse leaves the stored order intact; the list view drawn
            // last is tested first.
            foreach (var floatLegendListView in _floatLegendListViews.slice().reverse())
            {
                hitTestResult = floatLegendListView?._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                {
                    return hitTestResult;
                }
            }
            return null;
        }
        public override IQueryInterface? queryInterface(string name)
        {
            return name == IQueryInterfaces.ILegendLayerView ? this : null;
        }
        public IPlotAreaView _getPlotAreaView()
        {
            return _owner;
        }
        public void dispose()
        {
            foreach (var floatLegendListView in _floatLegendListViews)
            {
                if (!(floatLegendListView is null))
                {
                    floatLegendListView.dispose();
                }
            }
        }
    }
}
