/*
 * Extends the fixed legend layer with an optional extra legend list, built by the last constructor
 * builder from the same legend views. Rendering, hit testing, disposal and the legend-view list
 * each go to the base layer and then to the extra list. Layout runs the base first, lays the list
 * out in the rectangle the base returns, and then shrinks that rectangle by the list's size. The
 * shrunken rectangle is returned only when the option forbids overlapping the chart.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsFixedLegendLayerView : _FixedLegendLayerView
    {
        private readonly ISjsLegendViewManagerOption _sjsOption;
        private readonly ILegendListView _listView;

        /// <summary>
        /// The four side builders go to the fixed layer; the last builder, when given, builds the extra
        /// legend list from the same legend views.
        /// </summary>
        public _SjsFixedLegendLayerView(IPlotAreaView plotAreaView, ISjsLegendViewManagerOption option, List<ILegendView> legendViews, ILegendListViewBuilder leftLegendListViewBuilder, ILegendListViewBuilder rightLegendListViewBuilder, ILegendListViewBuilder topLegendListViewBuilder, ILegendListViewBuilder bottomLegendListViewBuilder, ILegendListViewBuilder legendListViewBuilder)
            : base(plotAreaView, legendViews, leftLegendListViewBuilder, rightLegendListViewBuilder, topLegendListViewBuilder, bottomLegendListViewBuilder)
        {
            this._sjsOption = option;
            // A null builder leaves no list; the builder itself may also return null. Every member
            // below checks for this.
            this._listView = legendListViewBuilder == null ? null : legendListViewBuilder._buildLegendListView(this, legendViews);
        }

        public  ISjsLegendViewManagerOption _option()
        {
            return this._sjsOption;
        }

        public override void dispose()
        {
            base.dispose();
            if (this._listView != null)
            {
                this._listView.dispose();
            }
        }

        public override List<ILegendView> _getLegendViews()
        {
            var result = base._getLegendViews();
            if (this._listView != null)
            {
                // Appends the list's legend views to the list the base returned.
                ArrayExtension.push(result, ArrayExtension.toArray(this._listView._legendViews()));
            }
            return result;
        }

        public override void _render(IRender render, IRenderContext context)
        {
            base._render(render, context);
            if (this._listView != null)
            {
                this._listView._render(render, context);
            }
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Layers on other z-levels return no hit without testing.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            IHitTestResult result = null;
            if (this._listView != null)
            {
                // The extra list is tested before the base, so its hit wins where the two overlap.
                result = this._listView._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IRectangle _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var result = base._layout(render, rectangle, context);
            if (this._listView != null)
            {
                this._listView._layout(render, result, context);
                // A list shorter than 10% of the incoming height takes space off the top. For an
                // incoming height of 400 and a list 30 high, the ratio is 0.075, so top moves down
                // 30 and height drops by 30. Width is always reduced by the list's width.
                if (this._listView._getRectangle().height / rectangle.height < 0.1)
                {
                    result.top += this._listView._getRectangle().height;
                    result.height -= this._listView._getRectangle().height;

                }
                result.width -= this._listView._getRectangle().width;
            }
            if (this._option().showLegendWithoutOverlappingChart)
            {
                return result;
            }
            // When overlapping is allowed, the full incoming rectangle is returned and the legends
            // draw over the chart.
            return rectangle;
        }
    }
}
