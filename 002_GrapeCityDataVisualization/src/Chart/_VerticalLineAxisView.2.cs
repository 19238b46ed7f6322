/*
 * Lays out one vertical line axis by having each layout override narrow the shared axis rectangle
 * it is given. The line, ticks, labels, group labels and unit label each take their share of
 * horizontal width, and the left edge moves when that part sits on the outer side. The same class
 * builds category value views, which are horizontal bands across the plot width, one per ordinal
 * data tick, each holding the point views whose x scale value equals that tick. It also widens the
 * clip rectangle to cover label and unit label bounds plus the top and bottom margins set by
 * _setMargin.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _VerticalLineAxisView<TCoordinateSystemView> : _BaseLineAxisView<TCoordinateSystemView> where TCoordinateSystemView : ICoordinateSystemView
    {
        public _VerticalLineAxisView(TCoordinateSystemView coordinateSystemView,IAxisDefinition axisDefinition)
            : base(coordinateSystemView, axisDefinition)
        {
            
        }
        #region _AxisView
        /// <summary>
        /// When the owner is a Cartesian coordinate system, the identity is a hash of a fixed
        /// prefix joined with this axis's index among the owner's vertical axes, so two vertical
        /// axes in one system get different identities; any other owner falls back to the base
        /// identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            if(_owner is ICartesianCoordinateSystemView cartesianCoordinateSystemView)
            {
                var index = cartesianCoordinateSystemView._getVerticalAxisViews().indexOf(this);
                return _Utility._hashCode(d("PFY=|", "DD290B74") + index.toString());
            }
            else
            {
                return base._createIdentityContent();
            }
        }

        /// <summary>
        /// Each grid line is a straight line view from startPoint to endPoint, tagged with its tick
        /// value and whether it is major.
        /// </summary>
        protected override IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint)
        {
            return new _LineGridLineView(this, tick, isMajor, startPoint, endPoint);
        }
        #endregion

        #region _BaseAxisView
        /// <summary>
        /// The hit shape is the axis rectangle itself, rebuilt around its center with zero
        /// rotation.
        /// </summary>
        public override IShape _shape()
        {
            var rectangle = _rectangle();
            return new _RectangleShape(
                rectangle.center.x, rectangle.center.y, rectangle.width, rectangle.height, 0);
        }

        /// <summary>
        /// After the base lays out the axis line, its width is removed from the rectangle. At End
        /// the left edge also advances, for example left 100, width 50 and line width 2 become left
        /// 102, width 48; at Start only the width shrinks.
        /// </summary>
        protected override void _layoutLineView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutLineView(render, rectangle, context);
            if (_lineView != null)
            {
                var lineWidth = _lineView._getWidth();

                rectangle.width -= lineWidth;
                if (_position() == AxisPosition.End)
                {
                    rectangle.left += lineWidth;
                }
            }
        }

        protected override void _layoutTickViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutTickViews(render, rectangle, context);
            // The measured tick extent is used as a width and consumed in the same way as the
            // line: width always shrinks, and left moves only at End.
            var wid = _measureTicks(render, rectangle.size);
            rectangle.width -= wid;
            if (_position() == AxisPosition.End)
            {
                rectangle.left += wid;
            }
        }

        /// <summary>
        /// Labels count as inner when the axis is at Start, unless the label position is End, which
        /// always forces them outer. Inner labels shrink only the width; outer labels also advance
        /// the left edge.
        /// </summary>
        protected override void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutLabelViews(render, rectangle, context);
            var inner = _position() == AxisPosition.Start;
            var labelPosition = _labels();
            if (labelPosition == AxisPosition.End)
            {
                inner = false;
            }

            // The last entry of _axisLabelHeightList is the width of the plain labels, so the list
            // must hold at least one entry here; the earlier entries belong to the group labels.
            var labelWidth = _axisLabelHeightList[_axisLabelHeightList.Count - 1];
            rectangle.width -= labelWidth;
            if (!inner)
            {
                rectangle.left += labelWidth;
            }
        }

        protected override void _layoutGroupLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutGroupLabelViews(render, rectangle, context);
            var inner = _position() == AxisPosition.Start;
            var labelPosition = _labels();
            if (labelPosition == AxisPosition.End)
            {
                inner = false;
            }

            // Group labels consume the sum of every entry except the last. For example, [12, 20,
            // 30] removes 32, because the 30 was already taken by _layoutLabelViews.
            var lableWidth = 0d;
            for (var i = 0; i < _axisLabelHeightList.Count - 1; i++)
            {
                lableWidth += _axisLabelHeightList[i];
            }
            rectangle.width -= lableWidth;
            if (!inner)
            {
                rectangle.left += lableWidth;
            }
        }

        protected override void _layoutUnitLabelView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            IAxisUnitLabelView unitLabelView = _unitLabelView();
            // Without a unit label view, nothing is laid out and the rectangle keeps its full
            // width.
            if (unitLabelView == null)
            {
                return;
            }
            var inner = _position() == AxisPosition.Start;
            var position = _labels();
            if (position == AxisPosition.End)
            {
                inner = false;
            }

            // A clone is laid out so the unit label gets its own strip. Inner labels are placed
            // against the right edge of the remaining area, outer ones start at its left edge, and
            // afterwards the shared rectangle is narrowed by the label's measured width.
            var r = rectangle.clone();
            var size = unitLabelView._measure(render, r.size)._size;
            if (inner)
            {
                r.left = r.right - size.width;
            }
            r.width = size.width;

            unitLabelView._layout(render, r, context);
            rectangle.width -= size.width;
            if (!inner)
            {
                rectangle.left += size.width;
            }
        }
        #endregion

        protected override IRectangle _setMargin()
        {
            // If the base margin rectangle sticks out above or below the axis rectangle, the
            // overflow is stored as the top or bottom margin. For example, an axis top of 50 and a
            // rect top of 40 give a top margin of 10. These margins later extend the clip
            // rectangle.
            var rect = base._setMargin();
            if (rect.top < _rectangle().top)
            {
                _setTopMargin(_rectangle().top - rect.top);
            }
            if (rect.bottom > _rectangle().bottom)
            {
                _setBottomMargin(rect.bottom - _rectangle().bottom);
            }

            return rect;
        }

        protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        { 
            var categoryList = new List<ICategoryValueView>();

            var plotRect = _plotRect();
            // Without a plot rectangle, no bands can be sized and an empty list is returned.
            if(plotRect == null)
            {
                return categoryList;
            }
            // Band height is the plot height divided by the scale's nice range. When that range is
            // zero or negative, the number of data ticks is used instead, and with no ticks the
            // result is empty.
            var range = scale.niceMax() - scale.niceMin();
            if (range <= 0)
            {
                if(scale._dataTicks().Count > 0)
                {
                    range = scale._dataTicks().Count;
                }
                else
                {
                    return categoryList;
                }
            }

            var left = plotRect.left;
            var width = plotRect.width;
            foreach (var tick in scale._dataTicks())
            {
                // Ticks whose pixel position is null or NaN are skipped and produce no band.
                var pixelPosition = scale.value(tick);
                if (pixelPosition == null)
                {
                    continue;
                }

                if (!Functions.isNaN(pixelPosition))
                {
                    // Each band is centered on the tick's pixel position. For example, a plot
                    // height of 300 with range 3 gives a height of 100, so a tick at pixel 150
                    // yields top 100.
                    var height = plotRect.height / range;
                    var top = (double)pixelPosition - height / 2d;
                    var plotViews = _getCoordinateSystemView()._getPlotViews();
                    var pointViewList = new List<IPointView>();
                    if (plotViews != null)
                    {
                        if(plotViews.Length > 0)
                        {
                            // Every plot's point views are walked, and only Cartesian points whose
                            // group maps them to this tick on the x scale are gathered into the
                            // band.
                            foreach (var plotView in plotViews)
                            {
                                plotView._traversePointView(new ITraverseCallbackWithContext<IPointView, ITraverseContext>((pointView, context) => {
                                    if(pointView is ICartesianPointView cartesianValue)
                                    {
                                        var xScaleValue = cartesianValue._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(cartesianValue);
                                        if (xScaleValue == tick)
                                        {
                                            pointViewList.push(pointView);
                                        }
                                    }
                                }), null);
                            }
                        }
                    }
                    
                    var itemValue = _itemValue(tick);

                    // The band is clipped to the axis rectangle. For example, top 40 and height
                    // 100 with an axis top of 50 become top 50 and height 90, and the bottom is
                    // then capped at the axis bottom.
                    if (top < _rectangle().top)
                    {
                        height -= (_rectangle().top - top);
                        top = _rectangle().top;
                    }

                    var bottom = _rectangle().top + _rectangle().height;
                    if(top + height > bottom)
                    {
                        height = bottom - top;
                    }
                    // The shape spans the full plot width and is centered at the band's midpoint.
                    // The view also keeps the tick's pixel position and the tick itself for later
                    // relayout.
                    var shape = new _RectangleShape(left + width / 2d, top + height / 2d, width, height,0);
                    var categoryValueView = new _VerticalCartesianCategoryValueView(itemValue, this, pointViewList, shape, (double)scale.value(tick));
                    categoryValueView._setTick(tick);
                    categoryList.push(categoryValueView);
                }
            }

            return categoryList;
        }

        protected override void _layoutCategoryValueView()
        {
            // Relayout runs only when category views already exist from _createCategoryValueViews.
            if (___categoryValueViews == null || ___categoryValueViews.Count <= 0)
            {
                return;
            }

            var scale = this._scaleModel;

            var left = this._plotRect().left;
            var width = this._plotRect().width;
            // Here the band height is the plot height divided by the number of category views, not
            // by the scale range. Each band is recentered on the pixel value that _scaleModel now
            // gives for its stored tick.
            var height = this._plotRect().height / this.___categoryValueViews.Count;
            foreach (var categoryValueView in this.___categoryValueViews)
            {
                var pixelValue = scale._value(categoryValueView._getTick());
                if (pixelValue == null)
                {
                    continue;
                }

                if (!Functions.isNaN(pixelValue))
                {
                    var top = (double)pixelValue - height / 2;
                    var shape  = new _RectangleShape(left + width / 2, top + height / 2, width, height,0);
                    categoryValueView._layout(shape);
                }
            }
        }

        protected override IRectangle _getClipRectangle()
        {
            var clipRect = base._getClipRectangle();

            var origin = _getAcutalOrigin();
            var viewPosition = getViewPosition();
            var labelPosition = getLabelPosition();
            // Label and unit label bounds are added only when an actual origin exists while labels
            // are shown, or when the axis's view position differs from its label position.
            if ((origin != null && _labels() != AxisPosition.None) || viewPosition != labelPosition)
            {
                foreach (var label in _labelViews())
                {
                    if (label._isVisible() && _labels() != AxisPosition.None)
                    {
                        var rect = label._getRotatedRectangle() as _RectangleShape;

                        // The min and max over the four rotated corners give the axis-aligned box
                        // that encloses a rotated label.
                        var left = Math.min(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        var top = Math.min(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);
                        var right = Math.max(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        var bottom = Math.max(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);

                        clipRect = _RectangleUtility._unionOfRectangles(clipRect, DrawingFactory.buildRectangle(left, top, right - left, bottom - top));
                    }
                }

                var unitLabelView = _unitLabelView();
                if (unitLabelView != null)
                {
                    if (unitLabelView._isVisible())
                    {
                        var padding = _unitLabelPadding();
                        var rect = unitLabelView._getRotatedRectangle();

                        var left = Math.min(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        var top = Math.min(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);
                        var right = Math.max(rect.leftTop.x, rect.rightTop.x, rect.rightBottom.x, rect.leftBottom.x);
                        var bottom = Math.max(rect.leftTop.y, rect.rightTop.y, rect.rightBottom.y, rect.leftBottom.y);

                        var r = DrawingFactory.buildRectangle(left, top, right - left, bottom - top);

                        // Unit label padding is added along the axis orientation, as left and
                        // right for Horizontal and as top and bottom for Vertical. A missing
                        // padding object or side counts as 0.
                        if (_orientation() == AxisOrientation.Horizontal)
                        {
                            var paddingLeft = padding != null && padding.left != null ? padding.left.value : 0d;
                            var paddingRight = padding != null && padding.right != null ? padding.right.value : 0d;

                            r.left -= paddingLeft;
                            r.width += paddingLeft + paddingRight;
                        }
                        else if (_orientation() == AxisOrientation.Vertical)
                        {
                            var paddingTop = padding != null && padding.top != null ? padding.top.value : 0d;
                            var paddingBottom = padding != null && padding.bottom != null ? padding.bottom.value : 0d;
                            r.top -= paddingTop;
                            r.height += paddingTop + paddingBottom;
                        }

                        clipRect = _RectangleUtility._unionOfRectangles(clipRect, r);
                    }
                }
            }

            // The clip rectangle grows upward by the top margin and downward by the bottom margin.
            // For example, top 50 and height 200 with margins 10 and 5 become top 40 and height
            // 215.
            clipRect.top -= _getTopMargin();
            clipRect.height = clipRect.height + _getTopMargin() + _getBottomMargin();

            return clipRect;
        }
    }


}
