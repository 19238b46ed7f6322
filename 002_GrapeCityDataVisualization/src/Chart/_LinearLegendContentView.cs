/*
 * Legend content view that passes measuring, layout, rendering and hit testing to a wrapped legend
 * axis view. Rendering draws the base content first and the axis on top of it. Hit testing asks
 * the axis first and tries the base content only when the axis returns null. Layout skips the base
 * class and lays out only the axis view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LinearLegendContentView : _LegendContentView
    {
        private readonly _BaseLegendAxisView _legendAxisView;

        public _LinearLegendContentView(ILegendView legendView, _BaseLegendAxisView legendAxisView) : base(legendView)
        {
            this._legendAxisView = legendAxisView;
        }

        public _BaseLegendAxisView _getLegendAxisView()
        {
            return _legendAxisView;
        }

        /// <summary>
        /// The suggested size goes straight to the axis view, so the axis metrics become this
        /// view's measured size.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            return _legendAxisView._measure(render, suggestedSize);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._renderInnerContent(render, rectangle, context);
            _legendAxisView._render(render, context);
        }

        protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel,
            IPrediction<IHitTestResult> prediction)
        {
            var axisResult = _legendAxisView._hitTest(point, currentZLevel, prediction);
            if (axisResult != null)
            {
                return axisResult;
            }

            return base._hitTestContent(point, currentZLevel, prediction);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle,
            IRenderContext context)
        {
            _legendAxisView._layout(render, rectangle, context);
        }
    }
}
