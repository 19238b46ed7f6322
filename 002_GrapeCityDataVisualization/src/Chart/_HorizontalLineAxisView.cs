/*
 * Lays out and measures a horizontal line axis on top of a base line-axis view. Each layout
 * override lets the base run, then takes what its part used (axis line, ticks, labels, group
 * labels, unit label) off the height of the shared rectangle. When the axis is at the Near
 * position it also moves the top down, so whichever step runs next gets only the space that is
 * left. For ordinal scales it builds one category region per data tick, spanning the plot height,
 * and gathers the Cartesian point views whose x scale value matches that tick. The clip rectangle
 * is widened to cover rotated labels, the padded unit label and the margins recorded by
 * _setMargin.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The coordinate system view type must be a reference type that implements
    /// ICoordinateSystemView.
    /// </summary>
    public class _HorizontalLineAxisView<TCoordinateSystemView> : _BaseLineAxisView<TCoordinateSystemView> where TCoordinateSystemView : class, ICoordinateSystemView
    {
        public _HorizontalLineAxisView(TCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {
        }

        /// <summary>
        /// In a Cartesian system the identity is a hash of "nt" plus this axis's index among that
        /// system's horizontal axis views, so horizontal axes in one system are told apart by
        /// position. Any other owner uses the base identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            if (_owner is ICartesianCoordinateSystemView)
            {
                return _Utility._hashCode("nt" + ((_owner as ICartesianCoordinateSystemView)._getHorizontalAxisViews().indexOf(this)).toString());
            }
            else
            {
                return base._createIdentityContent();
            }
        }

        protected override IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint)
        {
            return new _LineGridLineView(this, tick, isMajor, startPoint, endPoint);
        }
        /// <summary>
        /// The hit shape is an unrotated rectangle with the same centre, width and height as the
        /// axis rectangle.
        /// </summary>
        public override IShape _shape()
        {
            var rect = _rectangle();
            return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, 0);
        }

        protected override void _layoutLineView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutLineView(render, rectangle, context);
            if (_lineView != null)
            {
                // The line width comes off the height. A Near axis also moves the top down, so the
                // line takes space at the top; otherwise it takes space at the bottom. For
                // example, top 100 and height 40 with a width of 1 becomes top 101 and height 39
                // when Near, or top 100 and height 39 otherwise.
                var hx = _lineView._getWidth();
                rectangle.height -= hx;
                if (_position() == AxisPosition.Near)
                {
                    rectangle.top += hx;
                }
            }
        }

        protected override void _layoutTickViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            double tickWidth = default;

            base._layoutTickViews(render, rectangle, context);

            // Ticks are measured against the size that remains after the earlier steps, and the
            // same Near rule decides which edge gives up the tick depth.
            tickWidth = _measureTicks(render, rectangle.size);
            rectangle.height -= tickWidth;
            if (_position() == AxisPosition.Near)
            {
                rectangle.top += tickWidth;
            }
        }

        protected override void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            bool separateLabel = default;
            AxisPosition? labels = null;
            base._layoutLabelViews(render, rectangle, context);

            // Labels take space from the top only when the axis is Near and the labels are not
            // placed Far. Far labels always take their height from the bottom.
            separateLabel = _position() == AxisPosition.Near;
            labels = _labels();
            if (labels == AxisPosition.Far)
            {
                separateLabel = false;
            }
            // The last entry of _axisLabelHeightList is the height of the ordinary label row, and
            // the earlier entries belong to group label rows. This step relies on the list holding
            // at least one entry.
            var axisLabelViewHeight = _axisLabelHeightList.get(_axisLabelHeightList.Count - 1);
            rectangle.height -= axisLabelViewHeight;
            if (separateLabel)
            {
                rectangle.top += axisLabelViewHeight;
            }
        }


        protected override void _layoutGroupLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            bool separateLabel = default;
            AxisPosition? labels = null;

            base._layoutGroupLabelViews(render, rectangle, context);

            separateLabel = _position() == AxisPosition.Near;
            labels = _labels();

            if (labels == AxisPosition.Far)
            {
                separateLabel = false;
            }

            // Group labels use the sum of every entry except the last. For example, heights [12,
            // 14, 16] give 26 to the groups and leave 16 to the ordinary labels. With one entry or
            // none, the sum is 0 and the rectangle does not change.
            var groupLabelsHeight = 0.0;
            for (var i = 0; i < _axisLabelHeightList.Count - 1; i++)
            {
                groupLabelsHeight += _axisLabelHeightList[i];
            }
            rectangle.height -= groupLabelsHeight;
            if (separateLabel)
            {
                rectangle.top += groupLabelsHeight;
            }
        }
        protected override void _layoutUnitLabelView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            AxisPosition? labels = null;
            var unitLabelView = _unitLabelView();
            // Without a unit label view the rectangle is left exactly as it is.
            if (unitLabelView is null)
            {
                return;
            }
            var separateLabel = _position() == AxisPosition.Near;
            labels = _labels();
            if (labels == AxisPosition.Far)
            {
                separateLabel = false;
            }

            // The label is measured and laid out in a copy, so its own rectangle can be placed
            // without moving the shared one first.
            var newRect = rectangle.clone();

            var sizeResult = unitLabelView._measure(render, newRect.size);
            var size = sizeResult._size;
            // Take a rectangle with top 0, height 50 and a unit label 10 high. When separate, the
            // label sits at 0 to 10 and the remaining space becomes 10 to 50. Otherwise the label
            // sits at 40 to 50 and the remaining space becomes 0 to 40.
            if (!separateLabel)
            {
                newRect.top = rectangle.bottom - size.height;
            }
            newRect.height = size.height;
            rectangle.height -= size.height;

            unitLabelView._layout(render, newRect, context);
            if (separateLabel)
            {
                rectangle.top += size.height;
            }
        }
        protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        {
            var categoryValueViews = new List<ICategoryValueView>();
            var rect = _plotRect();
            // With no plot rectangle, no category views are built.
            if (rect is null)
            {
                return categoryValueViews;
            }

            // Each category band is the plot width divided by the scale span niceMax minus
            // niceMin. If the span is zero or negative, the data tick count is used instead, and
            // with no ticks an empty list is returned. For example, a span of 4 on a 400-wide plot
            // gives 100-wide bands centred on each tick's scaled x value.
            var max = scale.niceMax() - scale.niceMin();
            if (max <= 0)
            {
                if (scale._dataTicks().Count > 0)
                {
                    max = scale._dataTicks().Count;
                }
                else
                {
                    return categoryValueViews;
                }
            }

            var y = rect.top;
            var height = rect.height;
            foreach (var tick in scale._dataTicks())
            {
                // A tick whose scaled value is null or NaN gets no category view.
                double? scaleV = scale.value(tick);
                if (scaleV != null && !double.IsNaN((double)scaleV))
                {
                    var width = rect.width / max;
                    var x = (double)scaleV - width / 2;
                    List<IPointView> pointViews = default;
                    IReadOnlyList<IPlotView> plotViews = default;
                    var itemValue = _itemValue(tick);

                    pointViews = new List<IPointView>();
                    var coordinateSystemView = _getCoordinateSystemView();

                    plotViews = coordinateSystemView._getPlotViews();
                    if (plotViews != null && plotViews.Count > 0)
                    {
                        foreach (var plotView in plotViews)
                        {
                            // Every plot view is walked, and a Cartesian point view is kept when
                            // its group's x scale value equals this tick under ==. Point views of
                            // other kinds are ignored.
                            plotView._traversePointView<ITraverseContext>((pointView, traverseContext) =>
                            {

                                if (pointView is ICartesianPointView)
                                {
                                    var ps = pointView as ICartesianPointView;
                                    var xs = ps._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(ps);
                                    if (xs == tick)
                                    {
                                        pointViews.push(pointView);
                                    }
                                }
                            }, null);
                        }


                    }
                    // The band is clipped to the axis rectangle on both sides. For example, with
                    // an axis from 0 to 400, a tick scaled to 0 and a band width of 100, x starts
                    // at -50 and the band becomes x 0 with width 50. A band that runs past 400 is
                    // cut at 400.
                    if (x < _rectangle().left)
                    {
                        width -= _rectangle().left - x;
                        x = _rectangle().left;
                    }
                    var maxValue = _rectangle().left + _rectangle().width;
                    if (x + width > maxValue)
                    {
                        width = maxValue - x;
                    }
                    // The region is built from its centre, so x plus half the width is the middle
                    // of the clipped band, and y plus half the height is the middle of the plot.
                    var region = new _RectangleShape(x + width / 2, y + height / 2, width, height, 0);

                    var categoryValueView = _createCategoryValueView(itemValue, pointViews, region, (double)scaleV);
                    categoryValueView._setTick(tick);
                    categoryValueViews.push(categoryValueView);
                }
            }
            return categoryValueViews;
        }

        protected ICategoryValueView _createCategoryValueView(DataValueType dimensionValue, List<IPointView> pointViews, _RectangleShape region, double scaleValue)
        {
            return new _HorizontalCartesianCategoryValueView(dimensionValue, this, pointViews, region, scaleValue);
        }

        /// <summary>
        /// Regions are rebuilt here with a width of the plot width divided by the number of
        /// existing views, not by the scale span. Unlike the build step, they are not clipped to
        /// the axis rectangle.
        /// </summary>
        protected override void _layoutCategoryValueView()
        {
            if (_categoryValueViews() == null || _categoryValueViews().Count <= 0)
            {
                return;
            }
            double y = default, width = default, height = default;
            IAxisScaleModel scale = _scaleModel;

            y = _plotRect().top;
            width = _plotRect().width / _categoryValueViews().Count;
            height = _plotRect().height;

            foreach (var categoryValueView in _categoryValueViews())
            {
                double? scaleV = scale._value(categoryValueView._getTick());
                // A view whose tick now scales to null or NaN is not laid out again.
                if (scaleV != null && !double.IsNaN((double)scaleV))
                {
                    // Subtracting and then adding half the width cancels out, so each region is
                    // centred exactly on the tick's scaled value.
                    var region = new _RectangleShape((double)scaleV - width / 2 + width / 2, y + height / 2, width, height, 0);
                    categoryValueView._layout(region);
                }
            }
        }



        protected override IRectangle _setMargin()
        {
            var result = base._setMargin();

            // Any part of the base margin rectangle that hangs past the axis rectangle is recorded
            // as a margin. For example, a result left of -8 against a rectangle left of 0 records
            // a left margin of 8. When nothing hangs over, the setters are not called.
            if (result.left < _rectangle().left)
            {
                _setLeftMargin(_rectangle().left - result.left);
            }
            if (result.right > _rectangle().right)
            {
                _setRightMargin(result.right - _rectangle().right);
            }

            return result;
        }
        protected override IRectangle _getClipRectangle()
        {
            var result = base._getClipRectangle();
            var origin = _getAcutalOrigin();

            // Label bounds are added only when an actual origin exists and labels are shown, or
            // when the view position differs from the label position.
            if ((origin != null && _labels() != AxisPosition.None) || getViewPosition() != getLabelPosition())
            {
                //坐标轴标签
                foreach (var l in _labelViews())
                {
                    if (l._isVisible())
                    {
                        if (_labels() != AxisPosition.None)
                        {
                            // The union uses the axis-aligned bounding box of the label's four
                            // rotated corners, so a tilted label is covered in full.
                            var poly = l._getRotatedRectangle() as _RectangleShape;
                            var minX = Math.min(poly.leftTop.x, poly.rightTop.x, poly.rightBottom.x, poly.leftBottom.x);
                            var maxX = Math.max(poly.leftTop.x, poly.rightTop.x, poly.rightBottom.x, poly.leftBottom.x);
                            var minY = Math.min(poly.leftTop.y, poly.rightTop.y, poly.rightBottom.y, poly.leftBottom.y);
                            var maxY = Math.max(poly.leftTop.y, poly.rightTop.y, poly.rightBottom.y, poly.leftBottom.y);
                            result = _RectangleUtility._unionOfRectangles(result, DrawingFactory.buildRectangle(minX, minY, maxX - minX, maxY - minY));
                        }
                    }
                }
                var unitLabelView = _unitLabelView();
                if (unitLabelView != null)
                {
                    if (unitLabelView._isVisible())
                    {
                        var unitLabelPadding = _unitLabelPadding();
                        var unitLabelRectangle = (unitLabelView._getRotatedRectangle() as _RectangleShape);
                        var minX = Math.min(unitLabelRectangle.leftTop.x, unitLabelRectangle.rightTop.x, unitLabelRectangle.rightBottom.x, unitLabelRectangle.leftBottom.x);
                        var maxX = Math.max(unitLabelRectangle.leftTop.x, unitLabelRectangle.rightTop.x, unitLabelRectangle.rightBottom.x, unitLabelRectangle.leftBottom.x);
                        var minY = Math.min(unitLabelRectangle.leftTop.y, unitLabelRectangle.rightTop.y, unitLabelRectangle.rightBottom.y, unitLabelRectangle.leftBottom.y);
                        var maxY = Math.max(unitLabelRectangle.leftTop.y, unitLabelRectangle.rightTop.y, unitLabelRectangle.rightBottom.y, unitLabelRectangle.leftBottom.y);


                        var unitLabelViewRect = DrawingFactory.buildRectangle(minX, minY, maxX - minX, maxY - minY);

                        // Padding is added only along the orientation: left and right for
                        // Horizontal, top and bottom for Vertical. A missing padding object or
                        // side counts as 0.
                        if (_orientation() == Orientation.Horizontal)
                        {
                            var paddingLeft = unitLabelPadding == null || unitLabelPadding.left == null ? 0.0 : unitLabelPadding.left.value;
                            var paddingRight = unitLabelPadding == null || unitLabelPadding.right == null ? 0.0 : unitLabelPadding.right.value;

                            unitLabelViewRect.left -= paddingLeft;
                            unitLabelViewRect.width += paddingLeft + paddingRight;
                        }
                        else if (_orientation() == Orientation.Vertical)
                        {

                            var paddingTop = unitLabelPadding == null || unitLabelPadding.top == null ? 0.0 : unitLabelPadding.top.value;
                            var paddingBottom = unitLabelPadding == null || unitLabelPadding.bottom == null ? 0.0 : unitLabelPadding.bottom.value;

                            unitLabelViewRect.top -= paddingTop;
                            unitLabelViewRect.height += paddingTop + paddingBottom;
                        }

                        result = _RectangleUtility._unionOfRectangles(
                                              result,
                                              unitLabelViewRect);
                    }
                }
            }

            // The recorded left and right margins always widen the final clip rectangle
            // horizontally, whether or not the label bounds were added.
            result.left -= this._getLeftMargin();
            result.width += this._getLeftMargin() + this._getRightMargin();
            return result;
        }
    }
}
