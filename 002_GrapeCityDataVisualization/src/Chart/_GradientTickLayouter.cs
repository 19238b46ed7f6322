/*
 * Sizes a gradient legend's bar together with its tick area, then places each tick along the bar.
 * _init must run first: it sets size and each tick's actualDistance, taking the bar length from
 * the adjacent tick pair with the smallest c() value. _translateTo then sets the origin.
 * _layoutTicks uses _getBarRect and _getTickRect to place tick lines and label centres. Half of
 * the first tick's _sumSide() and half of the last tick's are left as padding at the bar ends.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GradientTickLayouter
    {
        /// <summary>
        /// Gap between the bar and the labels; _init adds it to the label width, and vertical
        /// layout adds it to the label x.
        /// </summary>
        public static readonly double BAR_TICK_SPACE = 5;
        public const double TICK_LEN = 5;
        private List<_Align> _Sizes = new List<_Align>();

        private readonly List<_GradientLegendTick> _ticks;

        private readonly bool _isHorizontal;

        private readonly double _thickness;

        private ISize _size;

        private double _left;

        private double _top;
        public ISize size
        {
            get => _size;
            set
            {
                _size = value;
            }
        }

        public _GradientTickLayouter(List<_GradientLegendTick> ticks, double thickness, bool isHorizontal)
        {
            this._ticks = ticks;
            this._isHorizontal = isHorizontal;
            this._thickness = thickness;
            this._left = 0;
            this._top = 0;
        }

        public void _init(IRender render)
        {
            // With no ticks the size is a thickness-by-thickness square, and no tick distances are
            // computed.
            if (_ticks.Count == 0)
            {
                this.size = DrawingFactory.buildSize(_thickness, _thickness);
                return;
            }

            // Holds one entry per adjacent pair of ticks, so n ticks give n-1 entries.
            this._Sizes = _ConvertToLayoutSize(_ticks);

            double minValue = this._Sizes.get(0).c();
            int minIndex = 0;
            for (int i = 1; i < this._Sizes.Count; i++)
            {
                if (minValue > this._Sizes.get(i).c())
                {
                    minValue = this._Sizes.get(i).c();
                    minIndex = i;
                }
            }

            // The first and last tick values set the range. For example, with values 0 to 100 and
            // b()/a() of 2 on the chosen pair, height is 200, and a tick of value 25 gets
            // actualDistance 50.
            double startValue = _ticks.get(0).value;
            var length = _ticks.get(_ticks.Count - 1).value - startValue;
            double height = length * this._Sizes.get(minIndex).b() / this._Sizes.get(minIndex).a();
            double width = 0;
            foreach (var tick in this._ticks)
            {
                tick.actualDistance = height * (tick.value - startValue) / length;
                // width ends as the largest _maxSide() of any tick, which is the room the labels
                // need beside the bar.
                width = System.Math.Max(tick._maxSide(), width);
            }

            width += BAR_TICK_SPACE;
            // The padding for the end labels is added here; _getBarRect takes it back off to find
            // the bar itself.
            height += this._sumSize1() + this._sumSize2();

            // When horizontal, the length along the bar is the width and thickness plus label room
            // is the height; vertical swaps them.
            if (this._isHorizontal)
            {
                this.size = DrawingFactory.buildSize(height, width + this._thickness);
            }
            else
            {
                this.size = DrawingFactory.buildSize(width + this._thickness, height);
            }
        }

        public void _translateTo(double left, double top)
        {
            this._left = left;
            this._top = top;
        }

        public IRectangle _getTickRect()
        {
            var left = this._left;
            var top = this._top;

            if (this._isHorizontal)
            {
                // The tick area lies below the bar when horizontal and to the right of it when
                // vertical.
                return DrawingFactory.buildRectangle(left, top + this._thickness, this.size.width,
                    this.size.height - this._thickness);
            }

            return DrawingFactory.buildRectangle(left + this._thickness, top, this.size.width - this._thickness,
                this.size.height);
        }

        public IRectangle _getBarRect()
        {
            var left = this._left;
            var top = this._top;
            double length;

            if (this._isHorizontal)
            {
                left += this._sumSize1();
                length = (this.size.width - this._sumSize1()) - this._sumSize2();
                return DrawingFactory.buildRectangle(left, top, length, this._thickness);
            }

            top += this._sumSize1();
            length = (this.size.height - this._sumSize1()) - this._sumSize2();
            return DrawingFactory.buildRectangle(left, top, this._thickness, length);
        }

        public void _layoutTicks(IRender render, IRenderContext context)
        {
            var bounds = this._getBarRect();
            var bounds2 = this._getTickRect();
            // Vertical ticks are measured up from the bar's bottom edge, and each tick line runs
            // TICK_LEN from the left edge of the tick area.
            if (!this._isHorizontal)
            {
                foreach (var tick in this._ticks)
                {
                    double y = bounds.bottom - tick.actualDistance;
                    tick.start = DrawingFactory.buildPoint(bounds2.left + TICK_LEN, y);
                    tick.end = DrawingFactory.buildPoint(bounds2.left, y);
                    double x = bounds2.left + BAR_TICK_SPACE + (tick.size.width / 2.0);
                    tick.labelCenter = DrawingFactory.buildPoint(x, y);
                    tick._layout(render, context);
                }

                return;
            }

            foreach (var tick2 in this._ticks)
            {
                // Horizontal ticks hang from the bar's bottom edge; each label is centred half its
                // height below the end of its tick line.
                double x = bounds.left + tick2.actualDistance;
                tick2.end = DrawingFactory.buildPoint(x, bounds.bottom);
                tick2.start = DrawingFactory.buildPoint(x, bounds.bottom + TICK_LEN);
                double top = bounds.bottom + TICK_LEN + (tick2.size.height / 2.0);
                tick2.labelCenter = DrawingFactory.buildPoint(x, top);
                tick2._layout(render, context);
            }
        }

        /// <summary>
        /// Padding before the bar: half of the first tick's _sumSide(), or 0 when there are no
        /// ticks.
        /// </summary>
        private double _sumSize1()
        {
            if (this._ticks.Count == 0)
            {
                return 0;
            }

            return this._ticks.get(0)._sumSide() / 2.0;
        }

        /// <summary>
        /// Padding after the bar: half of the last tick's _sumSide(), or 0 when there are no ticks.
        /// </summary>
        private double _sumSize2()
        {
            if (this._ticks.Count == 0)
            {
                return 0;
            }

            return this._ticks.get(this._ticks.Count - 1)._sumSide() / 2.0;
        }

        private List<_Align> _ConvertToLayoutSize(List<_GradientLegendTick> ticks)
        {
            var results = new List<_Align>();
            var firstTick = ticks.get(0);
            for (int i = 1; i < ticks.Count; i++)
            {
                results.push(new _Align(firstTick, ticks.get(i)));
                firstTick = ticks.get(i);
            }

            return results;
        }
    }
}
