/*
 * Lays out a vertical line axis by carving strips off a shared rectangle: each layout step runs
 * the base step, subtracts the width it used, and, when the axis or its labels sit on the far
 * side, moves the rectangle's left edge past that strip so later steps work in what remains. Label
 * widths come from _axisLabelHeightList, whose last entry is used for the plain labels and whose
 * earlier entries are summed for group labels. For ordinal scales it builds one horizontal band
 * per data tick, spanning the plot width and clamped to the axis's vertical extent, holding the
 * point views whose x-scale value equals that tick. The clip rectangle grows to cover rotated
 * labels, the padded unit label and the margins recorded by _setMargin.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using static GrapeCity.DataVisualization.TypeScript.Extensions;
using static GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Vertical form of the base line axis view, owned by a coordinate system view that must be a
    /// reference type implementing ICoordinateSystemView.
    /// </summary>
    public class _VerticalLineAxisView<TCoordinateSystemView> : _BaseLineAxisView<TCoordinateSystemView>
          where TCoordinateSystemView : class, ICoordinateSystemView
    {
        public _VerticalLineAxisView(TCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) :
            base(coordinateSystemView, axisDefinition)
        {
        }

        /// <summary>
        /// For a cartesian owner the identity is the hash of "y" plus this axis's index among the
        /// owner's vertical axis views, so it depends on that order; any other owner uses the base
        /// identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            if (this._owner is ICartesianCoordinateSystemView c)
            {
                var index = (c as ICartesianCoordinateSystemView)._getVerticalAxisViews().indexOf(this).toString();
                return _Utility._hashCode("y" + index);
            }
            else
            {
                return base._createIdentityContent();
            }
        }

        protected override IGridLineView _createGridLineView(double tick, bool isMajor,
            IPoint startPoint, IPoint endPoint)
        {
            return new _LineGridLineView(this, tick, isMajor, startPoint, endPoint);
        }

        /// <summary>
        /// The shape is the axis rectangle as an unrotated rectangle shape centred on the
        /// rectangle's centre.
        /// </summary>
        public override IShape _shape()
        {
            var r = this._rectangle();
            return new _RectangleShape(r.center.x, r.center.y, r.width, r.height, 0);
        }

        protected override void _layoutLineView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutLineView(render, rectangle, context);

            if (this._lineView != null)
            {
                var width = this._lineView._getWidth();
                rectangle.width -= width;
                if (this._position() == AxisPosition.Far)
                {
                    rectangle.left += width;
                }
            }
        }

        /// <summary>
        /// Ticks are measured against the rectangle's current size, which no longer includes the
        /// line's width if the line step ran first, and the measured width is carved off the same
        /// way.
        /// </summary>
        protected override void _layoutTickViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutTickViews(render, rectangle, context);

            var width = this._measureTicks(render, rectangle.size);
            rectangle.width -= width;
            if (this._position() == AxisPosition.Far)
            {
                rectangle.left += width;
            }
        }

        protected override void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutLabelViews(render, rectangle, context);

            // Labels count as left only when the axis is Near and the label position is not Far;
            // every other combination carves from the left edge.
            var isLeft = this._position() == AxisPosition.Near;

            var labels = this._labels();
            if (labels == AxisPosition.Far)
            {
                isLeft = false;
            }

            // The last list entry is the plain labels' extent, used here as a width.
            var width = this._axisLabelHeightList.get(this._axisLabelHeightList.Count - 1);

            rectangle.width -= width;

            if (!isLeft)
            {
                rectangle.left += width;
            }
        }

        protected override void _layoutGroupLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutGroupLabelViews(render, rectangle, context);

            var isLeft = this._position() == AxisPosition.Near;

            var labels = this._labels();
            if (labels == AxisPosition.Far)
            {
                isLeft = false;
            }

            var width = 0.0;

            // Sums every entry except the last, e.g. [12, 15, 20] gives 27 for group labels and
            // leaves 20 to the label step.
            for (var i = 0; i < this._axisLabelHeightList.Count - 1; i++)
            {
                width += this._axisLabelHeightList.get(i);
            }

            rectangle.width -= width;

            if (!isLeft)
            {
                rectangle.left += width;
            }
        }

        /// <summary>
        /// This step does not call the base; it measures and lays out the unit label itself.
        /// </summary>
        protected override void _layoutUnitLabelView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var unitLabelView = this._unitLabelView();
            if (unitLabelView == null)
            {
                return;
            }

            var isLeft = this._position() == AxisPosition.Near;

            var labels = this._labels();
            if (labels == AxisPosition.Far)
            {
                isLeft = false;
            }

            // Measuring a clone keeps the shared rectangle unchanged until the final subtraction.
            var measuringRectangle = rectangle.clone();
            var size = unitLabelView._measure(render, measuringRectangle.size)._size;
            // On the left side the label is pinned to the right edge of the remaining space, e.g.
            // left 0, width 50 and a label 10 wide lay it out at left 40; the rectangle then
            // becomes width 40 at left 0.
            if (isLeft)
            {
                measuringRectangle.left = measuringRectangle.right - size.width;
            }
            measuringRectangle.width = size.width;

            unitLabelView._layout(render, measuringRectangle, context);

            rectangle.width -= size.width;
            if (!isLeft)
            {
                rectangle.left += size.width;
            }
        }

        /// <summary>
        /// If the base margin reaches above or below the axis rectangle, the overhang is stored,
        /// e.g. axis top 50 and margin top 42 store a top margin of 8; when there is no overhang
        /// the stored margin is not changed.
        /// </summary>
        protected override IRectangle _setMargin()
        {
            var margin = base._setMargin();
            if (margin.top < this._rectangle().top)
            {
                this._setTopMargin(this._rectangle().top - margin.top);
            }

            if (margin.bottom > this._rectangle().bottom)
            {
                this._setBottomMargin(margin.bottom - this._rectangle().bottom);
            }

            return margin;
        }

        /// <summary>
        /// Returns an empty list when there is no plot rectangle, or when the scale range is not
        /// positive and there are no data ticks.
        /// </summary>
        protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
        {
            var ret = new List<ICategoryValueView>();

            var plotRect = this._plotRect();
            if (plotRect == null)
            {
                return ret;
            }

            // Band count is the nice range, e.g. niceMin 0 and niceMax 4 with plot height 200 give
            // bands 50 tall; a non-positive range falls back to the data tick count.
            var count = scale.niceMax() - scale.niceMin();
            if (count <= 0)
            {
                if (scale._dataTicks().Count > 0)
                {
                    count = scale._dataTicks().Count;
                }
                else
                {
                    return ret;
                }
            }

            var left = plotRect.left;
            var width = plotRect.width;

            foreach (var tick in scale._dataTicks())
            {
                var value = scale.value(tick);
                // Ticks with a null or NaN scale value get no view.
                if (value != null && !Functions.isNaN(value))
                {
                    var height = plotRect.height / count;
                    var top = value.Value - height / 2;
                    var points = new List<IPointView>();
                    var dimensionValue = this._itemValue(tick);
                    // Point views from every plot are gathered when their group's x-scale value
                    // equals this tick; the traversal gets a null context.
                    IReadOnlyList<IPlotView> plots = this._getCoordinateSystemView()._getPlotViews();
                    if (plots != null && plots.Count > 0)
                    {
                        foreach (var plot in plots)
                        {
                            plot._traversePointView<ITraverseContext>((v, context) =>
                            {
                                if (v is ICartesianPointView c && c._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(c) == tick)
                                {
                                    points.push(v);
                                }
                            }, null);
                        }
                    }
                    // Bands are clamped to the axis rectangle, e.g. a value of 10 with height 50
                    // gives top -15; with axis top 0 the band becomes top 0, height 35.
                    if (top < this._rectangle().top)
                    {
                        height -= this._rectangle().top - top;
                        top = this._rectangle().top;
                    }

                    var bottom = this._rectangle().top + this._rectangle().height;

                    // Likewise the band is cut so it ends at the axis rectangle's bottom.
                    if (top + height > bottom)
                    {
                        height = bottom - top;
                    }

                    // The region spans the full plot width, centred on the plot's horizontal
                    // middle and on the clamped band.
                    var region = new _RectangleShape(left + width / 2, top + height / 2, width, height, 0);
                    var view = this._createCategoryValueView(dimensionValue, points, region, scale.value(tick).Value);
                    view._setTick(tick);
                    ret.push(view);
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds the vertical cartesian category value view from the tick's item value, matching
        /// points, band region and scale value.
        /// </summary>
        protected ICategoryValueView _createCategoryValueView(DataValueType dimensionValue, List<IPointView> pointViews,
            _RectangleShape region, double scaleValue)
        {
            return new _VerticalCartesianCategoryValueView(dimensionValue, this, pointViews, region, scaleValue);
        }

        /// <summary>
        /// Re-lays out existing views; nothing happens when there are none or the scale is not
        /// ordinal.
        /// </summary>
        protected override void _layoutCategoryValueView()
        {
            if (this.___categoryValueViews == null || this.___categoryValueViews.Count <= 0)
            {
                return;
            }

            var scale = this._scaleModel;
            if (scale is IOrdinalAxisScale o)
            {
                // The first local holds the plot width and the second the plot left; the region
                // below centres on left plus half the width and spans the width.
                var plotLeft = this._plotRect().width;
                var plotWidth = this._plotRect().left;
                // Band height here is the plot height divided by the number of views, not by the
                // scale range used at creation, and bands are not clamped.
                var height = this._plotRect().height / this.___categoryValueViews.Count;
                foreach (var v in this.___categoryValueViews)
                {
                    var value = o.value(v._getTick());
                    if (!Functions.isNaN(value))
                    {
                        var top = value.Value - height / 2;
                        var region = new _RectangleShape(plotWidth + plotLeft / 2, top + height / 2, plotLeft, height, 0);
                        v._layout(region);
                    }
                }
            }
        }

        protected override IRectangle _getClipRectangle()
        {
            var ret = base._getClipRectangle();

            var actualOrigin = this._getAcutalOrigin();

            var viewPosition = this.getViewPosition();
            var labelPosition = this.getLabelPosition();
            // Label bounds are added only when an origin exists and labels are shown, or when the
            // view and label positions differ.
            if ((actualOrigin != null && this._labels() != AxisPosition.None) || viewPosition != labelPosition)
            {
                foreach (var label in this._labelViews())
                {
                    if (label._isVisible())
                    {
                        if (!(this._labels() == AxisPosition.None))
                        {
                            // Each visible label's rotated corners are reduced to an axis-aligned
                            // bounding box and unioned into the clip rectangle.
                            var region = label._getRotatedRectangle() as _RectangleShape;
                            var left = min(region.leftTop.x, region.rightTop.x, region.rightBottom.x, region.leftBottom.x);
                            var top = min(region.leftTop.y, region.rightTop.y, region.rightBottom.y, region.leftBottom.y);
                            var right = max(region.leftTop.x, region.rightTop.x, region.rightBottom.x, region.leftBottom.x);
                            var bottom = max(region.leftTop.y, region.rightTop.y, region.rightBottom.y, region.leftBottom.y);
                            ret = _RectangleUtility._unionOfRectangles(ret, DrawingFactory.buildRectangle(left, top, right - left, bottom - top));
                        }
                    }
                }

                var unitLabel = this._unitLabelView();
                if (unitLabel != null)
                {
                    if (unitLabel._isVisible())
                    {
                        // The unit label's bounding box gets its left and right padding for a
                        // vertical orientation, or its top and bottom padding for a horizontal
                        // one; absent padding counts as 0.
                        var padding = this._unitLabelPadding();
                        var region = unitLabel._getRotatedRectangle();
                        var left = min(region.leftTop.x, region.rightTop.x, region.rightBottom.x, region.leftBottom.x);
                        var top = min(region.leftTop.y, region.rightTop.y, region.rightBottom.y, region.leftBottom.y);
                        var right = max(region.leftTop.x, region.rightTop.x, region.rightBottom.x, region.leftBottom.x);
                        var bottom = max(region.leftTop.y, region.rightTop.y, region.rightBottom.y, region.leftBottom.y);
                        var limitRect = DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
                        if (this._orientation() == Orientation.Vertical)
                        {
                            var leftPadding = padding == null || padding.left == null ? 0 : padding.left.value;
                            var rightPadding = padding == null || padding.right == null ? 0 : padding.right.value;
                            limitRect.left -= leftPadding;
                            limitRect.width += leftPadding + rightPadding;
                        }
                        else
                        {
                            if (this._orientation() == Orientation.Horizontal)
                            {
                                var topPadding = padding == null || padding.top == null ? 0 : padding.top.value;
                                var bottomPadding = padding == null || padding.bottom == null ? 0 : padding.bottom.value;
                                limitRect.top -= topPadding;
                                limitRect.height += topPadding + bottomPadding;
                            }
                        }
                        ret = _RectangleUtility._unionOfRectangles(ret, limitRect);
                    }
                }
            }

            // Top and bottom margins stored by _setMargin always extend the clip rectangle,
            // whichever branch ran above.
            ret.top -= this._getTopMargin();

            ret.height += this._getTopMargin() + this._getBottomMargin();

            return ret;
        }
    }
}
