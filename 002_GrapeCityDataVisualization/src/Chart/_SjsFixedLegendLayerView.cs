/*
 * Adds an optional extra legend list, built from the same legend views, on top of the fixed legend
 * layer, and folds it into disposal, legend-view listing, rendering, hit testing and layout. The
 * list is built once in the constructor and stays null when no builder is given or the builder
 * returns null; each override then simply defers to the base. Layout makes room for the list
 * inside the rectangle the base leaves, and showLegendWithoutOverlappingChart decides whether
 * callers get that reduced rectangle or the one they passed in.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _SjsFixedLegendLayerView : _FixedLegendLayerView
    {
        private readonly ISjsLegendViewManagerOption _legendViewManagerOption;
        private readonly ILegendListView _legendListView;
        /// <summary>
        /// The four side builders go to the fixed layer; the last builder, when given, builds the extra
        /// legend list from the same legend views.
        /// </summary>
        public _SjsFixedLegendLayerView(IPlotAreaView plotAreaView, ISjsLegendViewManagerOption option, List<ILegendView> legendViews, ILegendListViewBuilder leftLegendListViewBuilder, ILegendListViewBuilder rightLegendListViewBuilder, ILegendListViewBuilder topLegendListViewBuilder, ILegendListViewBuilder bottomLegendListViewBuilder, ILegendListViewBuilder legendListViewBuilder)
            : base(plotAreaView, legendViews, leftLegendListViewBuilder, rightLegendListViewBuilder, topLegendListViewBuilder, bottomLegendListViewBuilder)
        {
            _legendViewManagerOption = option;
            // The layer passes itself as the owner so the list belongs to this layer.
            _legendListView = legendListViewBuilder == null ? null : legendListViewBuilder._buildLegendListView(this, legendViews);
        }
        public ISjsLegendViewManagerOption _option()
        {
            return _legendViewManagerOption;
        }
        public override void dispose()
        {
            // The base layer is disposed first, then the extra list if one was built.
            base.dispose();
            if (_legendListView != null)
            {
                _legendListView.dispose();
            }
        }
        public override List<ILegendView> _getLegendViews()
        {
            // The extra list's legend views are appended after the base views, so callers see one
            // combined list.
            List<ILegendView> list = base._getLegendViews();
            if (_legendListView != null)
            {
                ArrayExtension.push(list, ArrayExtension.toArray(_legendListView._legendViews()));
            }
            return list;
        }
        public override void _render(IRender render, IRenderContext context)
        {
            // The list renders after the base, so it is drawn over the base legends.
            base._render(render, context);
            if (_legendListView != null)
            {
                _legendListView._render(render, context);
            }
        }
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Views on another z-level never match, and the list is not consulted either.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            IHitTestResult hitTestResult = null;
            if (_legendListView != null)
            {
                // The extra list is tested first, so where it overlaps a base legend the list
                // wins.
                hitTestResult = _legendListView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                {
                    return hitTestResult;
                }
            }
            return base._hitTest(point, currentZLevel, prediction);
        }
        public override IRectangle _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The base lays out first; the list is then placed in the rectangle it leaves.
            IRectangle rectangle2 = base._layout(render, rectangle, context);
            ILegendListView legendListView = _legendListView;
            if (legendListView != null)
            {
                legendListView._layout(render, rectangle2, context);
                // Only a list that is short relative to the full height pushes the top down and
                // reduces the height; the width is always reduced by the list's width.
                if (legendListView._getRectangle().height / rectangle.height < dp.d(131))
                {
                    rectangle2.top += legendListView._getRectangle().height;
                    rectangle2.height -= legendListView._getRectangle().height;
                }
                rectangle2.width -= legendListView._getRectangle().width;
            }
            // Without this option the legend may overlap the chart, so the caller's rectangle is
            // returned unchanged.
            if (_option().showLegendWithoutOverlappingChart)
            {
                return rectangle2;
            }
            return rectangle;
        }
    }
}
