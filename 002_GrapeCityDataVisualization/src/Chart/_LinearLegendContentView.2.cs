/*
 * Content view of a linear legend that passes measure, layout and hit testing to the axis view it
 * was given, and renders it after the base content. Measured size therefore comes only from the
 * axis view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LinearLegendContentView : _LegendContentView
    {
        public _LinearLegendContentView(ILegendView legendView, _BaseLegendAxisView legendAxisView) : base(legendView)
        {
            _legendAxisView = legendAxisView;
        }

        private readonly _BaseLegendAxisView _legendAxisView;

        /// <summary>
        /// 图例内容的容器，继承图例的都可以添加图例内容即在该方法下操作。
        /// </summary>
        /// <returns></returns>
        public _BaseLegendAxisView _getLegendAxisView()
        {
            return _legendAxisView;
        }

        /// <summary>
        /// The suggested size goes straight to the axis view; the base measure is not used.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            return _legendAxisView._measure(render, suggestedSize);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Base content is drawn first so the axis view draws over it.
            base._renderInnerContent(render, rectangle, context);

            _legendAxisView._render(render, context);
        }

        protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // The axis view is tested first, so its elements win over base content at the same
            // point; null is returned when neither reports a hit.
            var hitTestResult = _legendAxisView._hitTest(point, currentZLevel, prediction);
            if (hitTestResult != null)
            {
                return hitTestResult;
            }

            var hitTestResultBase = base._hitTestContent(point, currentZLevel, prediction);
            if (hitTestResultBase != null)
            {
                return hitTestResultBase;
            }
            return null;
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Only the axis view is laid out into the given rectangle.
            _legendAxisView._layout(render, rectangle, context);
        }
    }
}
