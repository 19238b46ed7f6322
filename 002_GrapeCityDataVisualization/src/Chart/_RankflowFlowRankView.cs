/*
 * Label view for a flow's rank text, used by the flow view for both its left and right rank
 * labels. Measuring narrows the suggested width to the option's maxWidth before the base measure
 * runs. It then enforces a minimum width, which maxWidth can still cap. Layout passes the given
 * rectangle to the shared rankflow label layout policy. The default style, with a fixed fill and
 * text color, is built once and then reused.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _RankflowFlowRankView
    /// </summary>
    public class _RankflowFlowRankView : _BaseRankflowLabelView<IRankflowFlowView>
    {
        #region fileds

        IStyle _style = null;

        #endregion

        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="ownerView"></param>
        /// <param name="text"></param>
        /// <param name="textOption"></param>
        public _RankflowFlowRankView(
            IRankflowFlowView ownerView,
            string text,
            IRankflowPlotConfigTextOption textOption
        ) : base(ownerView, text, textOption)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// _measure
        /// </summary>
        /// <param name="render"></param>
        /// <param name="suggestedSize"></param>
        /// <returns></returns>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var size = suggestedSize.clone();
            // _textOption may be null, and then no width cap applies at any step.
            var maxWidth = _textOption?.maxWidth;
            if (maxWidth != null)
            {
                size.width = TypeScript.Math.min(size.width, maxWidth.Value);
            }
            var ret = base._measure(render, size);
            // The width is at least 85 (20 * 4 + 5). For example, a measured height of 30 still
            // gives a width of 85.
            var width = TypeScript.Math.max(ret._size.height, 20 * 4 + 5);
            // maxWidth wins over the minimum. With maxWidth 60, the width ends at 60 even though
            // 85 was computed.
            if (maxWidth != null && width > maxWidth.Value)
            {
                width = maxWidth.Value;
            }
            ret._size.width = width;
            return ret;
        }

        /// <summary>
        /// _getDefaultStyle
        /// </summary>
        /// <returns></returns>
        protected override IStyle _getDefaultStyle()
        {
            // The style is built on the first call and kept in _style, so every later call returns
            // the same instance.
            if (_style == null)
            {
                _style= _StyleUtility._buildStyle();
                _style.fill = new _CssColor("#F6F6F6");
                _style.textFill = "#333333";
            }
            return _style;
        }

        /// <summary>
        /// _layoutContent
        /// </summary>
        /// <param name="render"></param>
        /// <param name="rectangle"></param>
        /// <param name="context"></param>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));
            var size = DrawingFactory.buildSize(rectangle.width, rectangle.height);
            _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render, rectangle, context, this, size);
        }

        #endregion
    }
}
