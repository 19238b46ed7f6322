/*
 * Lays out tick labels in stacked rows, assigning label i to row i % _row so that neighbouring
 * labels alternate between rows. Sizing, measuring and layout each first look for a category
 * dimension with more than one data field, and in that case defer entirely to the default policy.
 * Otherwise all three group the labels in the same way and size each row through the base policy,
 * combining widths by maximum and heights by sum. Layout places the rows one after another and
 * shrinks the remaining rectangle by each row's rotated height. A row count of 0 gives a zero size
 * and no layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MultiRowTickLabelLayoutPolicy : _DefaultTickLabelLayoutPolicy
    {
        /// <summary>
        /// Number of label rows, fixed at construction.
        /// </summary>
        private readonly int _row;

        public _MultiRowTickLabelLayoutPolicy(int row)
        {
            _row = row;

        }

        /// <summary>
        /// True when any dimension with a category encoding has more than one data field; a
        /// category dimension with a single field does not count.
        /// </summary>
        private bool _hasCategoryDimension(IAxisView axis)
        {
            foreach (var dimension in axis._getDimensions())
            {
                var definition = dimension._getDefinition();

                if (definition != null &&
                    definition._getEncodingDefinition() is ICategoryEncodingDefinition)
                {
                    if (definition._getDataFieldDefinitions().Count > 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override ISize _calculateMaxLabelSize(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            if (_hasCategoryDimension(axis))
                return base._calculateMaxLabelSize(axis, labels, axisLabelLayoutPolicy, render, suggestedSize);

            if (_row == 0)
                return DrawingFactory.buildSize(0, 0);
            // Round-robin grouping: with 5 labels and 2 rows, row 0 gets labels 0, 2 and 4, and
            // row 1 gets labels 1 and 3.
            var temp = new _Map<int, List<IAxisTickLabelView>>();
            for (int i = 0; i < _row; i++)
            {
                List<IAxisTickLabelView> newList = new List<IAxisTickLabelView>();
                temp._set(i, newList);
            }

            for (int i = 0; i < labels.Count; i++)
            {
                var real = temp._get(i % _row);
                real.push(labels.get(i));
            }

            // Rows sit on top of each other, so the width is that of the widest row and the height
            // is the sum; rows of 30x12 and 40x10 give 40x22.
            var size = DrawingFactory.buildSize(0, 0);
            for (int i = 0; i < _row; i++)
            {
                var temp2 = base._calculateMaxLabelSize(axis, temp._get(i), axisLabelLayoutPolicy, render, suggestedSize);
                if (temp2.width > size.width)
                {
                    size.width = temp2.width;
                }
                size.height += temp2.height;
            }

            return size;
        }

        public override ISize _measure(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            if (_hasCategoryDimension(axis))
                return base._measure(axis, labels, axisLabelLayoutPolicy, render, suggestedSize);

            if (_row == 0)
                return DrawingFactory.buildSize(0, 0);

            // The transform is saved so the label style applied for measuring is undone by
            // restoreTransform at the end.
            render.beginTransform();

            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);

            var temp = new _Map<int, List<IAxisTickLabelView>>();

            for (int i = 0; i < _row; i++)
            {
                List<IAxisTickLabelView> newList = new List<IAxisTickLabelView>();
                temp._set(i, newList);
            }

            for (int i = 0; i < labels.Count; i++)
            {
                var real = temp._get(i % _row);
                real.push(labels.get(i));
            }
            var size = DrawingFactory.buildSize(0, 0);
            for (int i = 0; i < _row; i++)
            {
                // Each row is sized with the base max label size, not with this class's override,
                // and the rotation is applied to that size below.
                var temp2 = base._calculateMaxLabelSize(axis, temp._get(i), axisLabelLayoutPolicy, render, suggestedSize);
                var angle = axis._getCorrectAngle();
                double textAngle = angle != null ? angle.Value : 0;
                double r = _Utility._degreeToRadian(textAngle);
                double x;
                double y;
                // Bounding box of the rotated row: at 90 degrees a 40x12 row becomes 12 wide and
                // 40 tall, and at 0 degrees the size is kept.
                if (textAngle != 0)
                {
                    x = temp2.width * Math.abs(Math.cos(r)) + temp2.height * Math.abs(Math.sin(r));
                    y = temp2.width * Math.abs(Math.sin(r)) + temp2.height * Math.abs(Math.cos(r));
                }
                else
                {
                    x = temp2.width;
                    y = temp2.height;
                }
                size.width = Math.max(size.width, x);
                size.height += y;
            }

            render.restoreTransform();

            return size;
        }

        public override void _layout(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (_hasCategoryDimension(axis))
            {
                base._layout(axis, labels, axisLabelLayoutPolicy, render, rectangle, context);
                return;
            }

            if (_row == 0)
                return;

            render.beginTransform();

            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.textStyle);

            // Both styles are applied to the render, with labelStyle applied last.
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);

            var temp = new _Map<int, List<IAxisTickLabelView>>();

            for (int i = 0; i < _row; i++)
            {
                List<IAxisTickLabelView> newList = new List<IAxisTickLabelView>();
                temp._set(i, newList);
            }

            for (int i = 0; i < labels.Count; i++)
            {
                var real = temp._get(i % _row);
                real.push(labels.get(i));
            }

            var angle = axis._getCorrectAngle();
            double textAngle = angle != null ? angle.Value : 0;

            double r = _Utility._degreeToRadian(textAngle);

            var padding = _getPadding(axis);
            var isNear = _isNear(axis);
            // restRec tracks the space left for the rows that are still to be placed.
            var restRec = rectangle.clone();
            for (var j = 0; j < _row; j++)
            {
                var list = temp._get(j);

                // i collects the tallest label of this row and max the widest, both taken after
                // measuring.
                var i = 0.0;
                var max = 0.0;
                ISize size;
                foreach (var item in list)
                {
                    // When the axis hides its labels nothing is measured, so both values stay 0
                    // and the row takes no height.
                    if (axis._labels() != AxisPosition.None)
                    {
                        item._setAutoOverflow(axis._autoOverflow);
                        size = _labelsOverflowSize(axis, axisLabelLayoutPolicy, render, restRec.size, item, list.Count, textAngle);
                        item._measure(render, size);

                        var s = item._textView()._getMeasureInfo()._size;
                        i = Math.max(s.height, i);
                        max = Math.max(s.width, max);
                    }

                }


                // Height the row takes once rotated: at 0 degrees it is the tallest label, and at
                // 90 degrees it is the widest label.
                var newHeight = max * Math.sin(Math.abs(r)) + i * Math.cos(Math.abs(r));

                foreach (var item in list)
                {
                    size = axis._labels() != AxisPosition.None
                        ? item._textView()._getMeasureInfo()._size
                        : DrawingFactory.buildSize(0, 0);
                    var tick = item.tick;


                    // Ticks that the scale cannot place, or places at NaN, are hidden and skipped.
                    if (!axis._scaleModel._value(tick).HasValue || double.IsNaN((axis._scaleModel._value(tick)).Value))
                    {
                        item._visible = false;
                        continue;
                    }

                    var position = DrawingFactory.buildPoint((axis._scaleModel._value(tick)).Value, 0);
                    // Near axes anchor labels at the top of the remaining space through the top
                    // connecting point; far axes anchor them at its bottom through the bottom
                    // connecting point.
                    if (isNear)
                    {
                        position.y = restRec.top + padding.top;
                        item._setTextLocation(position);
                        item._setTextAngle(textAngle);
                        item._setRotatedRectangle(_RectangleShape._fromTopConnectingPoint(position, size, r));
                        item._layout(render, _fromTopConnectingPoint(position, size, textAngle), context);
                    }
                    else
                    {
                        position.y = restRec.bottom - padding.bottom;
                        item._setRotatedRectangle(_RectangleShape._fromBottomConnectingPoint(position, size, r));
                        item._setTextAngle(textAngle);
                        item._setTextLocation(position);
                        item._layout(render, _fromBottomConnectingPoint(position, size, textAngle), context);
                    }

                }

                // For near axes the top moves down past this row. For far axes only the height
                // shrinks, which moves the bottom edge up so the next row lands above this one.
                if (isNear)
                {
                    restRec.top += newHeight;
                }
                restRec.height -= newHeight;
            }
            render.restoreTransform();
        }


    }
}
