/*
 * Sizes and places the bar and tick marks of a gradient legend. Callers run _init first to compute
 * size and each tick's actualDistance, then _translateTo to set the top-left corner, then
 * _layoutTicks, which uses _getBarRect and _getTickRect to place each tick's line and label. A
 * horizontal bar sits at the top with ticks below it, and a vertical bar sits at the left with
 * ticks to its right. Space is reserved past both bar ends so the first and last labels fit.
 */
using GCSize = GrapeCity.DataVisualization.Chart.ISize;
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using System.Drawing.Drawing2D;
using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.Chart.Components;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Gradient色带布局计算
    /// </summary>
    public class _GradientTickLayouter
    {
        /// <summary>
        /// Room between bar and labels, added to the label side's depth in _init and used as the
        /// label offset for vertical layouts.
        /// </summary>
        public static readonly double BAR_TICK_SPACE = 6.0;
        /// <summary>
        /// Length of each tick line, drawn from the bar's edge outward.
        /// </summary>
        public const double TICK_LEN = 5;

        /// <summary>
        /// One entry per pair of neighbouring ticks, so one fewer than the tick count.
        /// </summary>
        private List<_TickSizeResult> _tickSizes = new List<_TickSizeResult>();//各个标签的大小结果

        private readonly List<_GradientLegendTick> _ticks;
        private readonly bool _isHorizontal;

        private readonly double _thickness;
        private ISize _size;
        /// <summary>
        /// Set by _init; the bar and tick rectangles are derived from it, so it must be set before
        /// they are requested.
        /// </summary>
        public ISize size { get { return _size; } set { _size = value; } }


        /// <summary>
        /// Top-left corner set by _translateTo; zero until it is called.
        /// </summary>
        private double _labelsLeft;
        private double _labelsTop;

        public _GradientTickLayouter(List<_GradientLegendTick> ticks, double thickness, bool isHorizontal)
        {
            _ticks = ticks;
            _isHorizontal = isHorizontal;
            _thickness = thickness;
        }

        /// <summary>
        /// 初始化测算对齐，
        /// </summary>
        /// <param name="render"></param>
        public void _init(IRender render)
        {
            // With no ticks the legend is just a thickness-by-thickness square.
            if (_ticks.Count == 0)
            {
                size = DrawingFactory.buildSize(_thickness, _thickness);
                return;
            }

            _tickSizes = _getTickSizes(_ticks);

            double tickSizeMax = 0;

            int tickSizeMaxIndex = 0;


            tickSizeMax = _tickSizes[0].ratio;
            // Keeps the pair with the smallest ratio; its r and len scale the whole bar.
            for (int i = 1; i < _tickSizes.Count; i += 1)
            {
                if (tickSizeMax > _tickSizes[i].ratio)
                {
                    tickSizeMax = _tickSizes[i].ratio;
                    tickSizeMaxIndex = i;
                }
            }
            var labelMaxValueDif = _ticks[0].value;

            var labelMaxValueLen = _ticks[_ticks.Count - 1].value - labelMaxValueDif;

            // Bar length is the value span times r over len of the chosen pair, e.g. ticks 0..100
            // with r=30 and len=15 give 200.
            var tickHeight = labelMaxValueLen * _tickSizes[tickSizeMaxIndex].r / _tickSizes[tickSizeMaxIndex].len;

            double maxLen = 0;

            _ticks.ForEach((tick) =>
            {
                // Each tick is placed in proportion to its value: with the 200 example, a tick at
                // 50 lies 100 from the bar's start.
                tick.actualDistance = tickHeight * (tick.value - labelMaxValueDif) / labelMaxValueLen;
                maxLen = Math.Max(tick._maxSide(), maxLen);
            });

            // Depth of the label side is the largest tick side plus the bar-to-tick gap.
            maxLen += BAR_TICK_SPACE;

            // Half of the first and last tick's side is added past each bar end, so end labels are
            // not clipped.
            tickHeight += _sumStartMargin() + _sumEndMargin();

            if (_isHorizontal)
            {
                // Horizontal: along-bar length is width, the bar plus label depth is height.
                size = DrawingFactory.buildSize(tickHeight, maxLen + _thickness);
            }
            else
            {
                size = DrawingFactory.buildSize(maxLen + _thickness, tickHeight);
            }
        }

        public void _translateTo(double left, double top)
        {
            _labelsLeft = left;
            _labelsTop = top;
        }

        public IRectangle _getTickRect()
        {
            var tickLeft = _labelsLeft;
            var tickTop = _labelsTop;

            if (_isHorizontal)
            {
                // The tick area is everything below the bar.
                return DrawingFactory.buildRectangle(tickLeft, tickTop + _thickness, size.width, size.height - _thickness);
            }
            else
            {
                // The tick area is everything right of the bar.
                return DrawingFactory.buildRectangle(tickLeft + _thickness, tickTop, size.width - _thickness, size.height);
            }
        }
        public IRectangle _getBarRect()
        {
            double barWidth;
            var tickLeft = _labelsLeft;
            var tickTop = _labelsTop;
            if (_isHorizontal)
            {
                // The bar excludes both end margins, so its length equals the length computed in
                // _init and actualDistance stays inside it.
                tickLeft += _sumStartMargin();
                barWidth = size.width - _sumStartMargin() - _sumEndMargin();

                return DrawingFactory.buildRectangle(tickLeft, tickTop, barWidth, _thickness);
            }
            else
            {
                tickTop += _sumStartMargin();
                var tickHeight = size.height - _sumStartMargin() - _sumEndMargin();

                return DrawingFactory.buildRectangle(tickLeft, tickTop, _thickness, tickHeight);
            }
        }

        //设定绝对left 和top布局所有labels
        public void _layoutTicks(IRender render, IRenderContext context)
        {
            var barRect = _getBarRect();

            var tickRect = _getTickRect();
            if (_isHorizontal)
            {
                foreach (var item in _ticks)
                {
                    // Ticks run left to right from the bar's left edge; end touches the bar and
                    // start lies TICK_LEN below it.
                    var x = barRect.left + item.actualDistance;
                    item.end = DrawingFactory.buildPoint(x, barRect.bottom);
                    item.start = DrawingFactory.buildPoint(x, barRect.bottom + TICK_LEN);
                    // Label is centred half its height below the tick line's outer end.
                    var y = barRect.bottom + TICK_LEN + item.size.height / 2;
                    item.labelCenter = DrawingFactory.buildPoint(x, y);
                    item._layout(render, context);
                }
            }
            else
            {
                foreach (var item in _ticks)
                {
                    // Label is centred half its width past the bar-to-tick gap.
                    var horiCenter = tickRect.left + BAR_TICK_SPACE + item.size.width / 2;
                    // Vertical ticks grow upward from the bar's bottom, so the lowest value sits
                    // at the bottom.
                    var ty = barRect.bottom - item.actualDistance;
                    item.end = DrawingFactory.buildPoint(tickRect.left, ty);
                    item.start = DrawingFactory.buildPoint(tickRect.left + TICK_LEN, ty);
                    item.labelCenter = DrawingFactory.buildPoint(horiCenter, ty);
                    item._layout(render, context);
                }
            }
        }

        //startMargin用于放置label
        private double _sumStartMargin()
        {
            if (_ticks.Count == 0)
            {
                return 0;
            }
            // Half the first tick's side, or 0 when there are no ticks.
            return _ticks[0]._sumSide() / 2;
        }

        //endMargin用于放置label
        private double _sumEndMargin()
        {
            if (_ticks.Count == 0)
            {
                return 0;
            }
            return _ticks[_ticks.Count - 1]._sumSide() / 2;
        }

        //获取每两个tick之间的长度
        private List<_TickSizeResult> _getTickSizes(List<_GradientLegendTick> ticks)
        {
            // Pairs each tick with the next one; ticks 0,50,100 yield pairs (0,50) and (50,100).
            List<_TickSizeResult> result = new List<_TickSizeResult>();
            _GradientLegendTick tickPrev = ticks[0];
            for (int i = 1; i < ticks.Count; i++)
            {
                result.Add(new _TickSizeResult(tickPrev, ticks[i]));
                tickPrev = ticks[i];
            }

            return result;
        }


    }

}
