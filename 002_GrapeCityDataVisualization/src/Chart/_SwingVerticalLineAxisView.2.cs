/*
 * Vertical line axis for the swing coordinate system, whose content group renders only its tick
 * labels. _measure returns a strip whose cross size is the widest label plus label padding, and
 * trims that amount from the caller's suggested width. _layoutContent restores the rectangle
 * handed over by the layout policy, lays labels out against the plot rectangle kept in the render
 * context, then sets margins. _layoutLabelViews measures every major tick label and centres each
 * one horizontally in the padded strip, at the scale position of its tick.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SwingVerticalLineAxisView : _VerticalLineAxisView<ICartesianCoordinateSystemView>
    {
        public _SwingVerticalLineAxisView(ICartesianCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {

        }

        public override IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var width = 0.0;

            // The axis size is built rotated: its width carries the suggested height, and its
            // height is filled in below with the measured label width.
            var axisSize = DrawingFactory.buildSize(suggestedSize.height, 0);

            ISize labelSize = null;

            // Cleared so the list holds only the single entry pushed below for this measurement.
            this._axisLabelHeightList.splice(0);

            _scaleModel._scale._refresh();
            render.beginTransform();

            _OptionUtility._applyTextStyleOption(render, this._textStyle());
            _OptionUtility._applyStyleOption(render, this._style());

            if (_labels() != AxisPosition.hidden)
            {
                var labelPaddingWidth = 0.0;
                IPaddingOption padding = this._labelPadding();

                var paddingLeft = (padding != null && padding.left != null) ? padding.left.value : 0;
                var paddingRight = (padding != null && padding.right != null) ? padding.right.value : 0;

                // Without a padding option both sides use the default; with one, a missing side
                // counts as 0. Example: labels 40 wide with left 4 and right 6 give a width of 50.
                labelPaddingWidth = (padding == null) ? _definition._getDefaultLabelPadding() * 2 : paddingLeft + paddingRight;

                labelSize = this._measureLabels(render, suggestedSize);

                width += labelSize.width;

                // Padding is added only when some label width exists, so hidden or empty labels
                // measure 0.
                if (width > 0)
                {
                    width += labelPaddingWidth;
                }
            }

            // Modifies the caller's suggested size in place, so whatever is measured next sees the
            // reduced width.
            suggestedSize.width -= width;
            {
                this._axisLabelHeightList.push(width);

                render.restoreTransform();

                if (this._isEmpty())
                {
                    axisSize.height = this._emptyAxisHeight;
                }
                else
                {
                    axisSize.height = width;
                }
            }

            // A hidden axis position reports a zero main size but still returns the label-based
            // sizes.
            return new _AxisViewMetricsResult(_position() == AxisPosition.hidden ? DrawingFactory.buildSize(0, 0) : axisSize, DrawingFactory.buildSize(axisSize.width, 0), DrawingFactory.buildSize(axisSize.width, width), labelSize);
        }


        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var plotRect = context._lineCartesianCoordinateSystemContent;

            // Height and width are swapped back to undo the order used when the layout policy
            // built this rectangle.
            _updateRectangle(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.height, rectangle.width));
           
            // Without a plot rectangle in the context, labels are not laid out and margins are not
            // set.
            if (plotRect == null)
            {
                return;
            }
            // Negative sizes are clamped to 0 on the context's rectangle object itself, not on a
            // copy made here.
            if (plotRect.width < 0)
            {
                plotRect.width = 0;
            }
            if (plotRect.height < 0)
            {
                plotRect.height = 0;
            }

            _scaleModel._scale._refresh();

            // With OverlappingLabels.overlap, labels are not laid out and _overlapAxis does not
            // run, but _setMargin still does.
            if (_overlappingLabels() != OverlappingLabels.overlap)
            {
                this._layoutLabelViews(render, DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.height, rectangle.width), context);

                this._plotRectangle = plotRect;
                this._overlapAxis(context);
            }

            this._setMargin();
        }

        protected override void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();

            _OptionUtility._applyTextStyleOption(render, this._textStyle());

            var angle = _getCorrectAngle().Value;

            var labelMaxWidth = 0.0;
            var majorTickLabelViews = this._majorTickLabelViews();

            {
                _OptionUtility._applyTextStyleOption(render, this._labelStyle());


                foreach (var o in majorTickLabelViews)
                {
                    if (_labels() != AxisPosition.hidden)
                    {
                        // Each label is measured within the size _labelsOverflowSize allows for
                        // the label count and angle. The second loop reuses these measurements.
                        var size = this._labelsOverflowSize(render, rectangle.size, o, majorTickLabelViews.Count, angle);
                        o._measure(render, size);
                        labelMaxWidth = TypeScript.Math.max(
                            o._textView()._getMeasureInfo()._size.width, labelMaxWidth);
                    }
                }
            }

            foreach (var tickLabelView in majorTickLabelViews)
            {
                var size = _labels() == AxisPosition.hidden ? DrawingFactory.buildSize(0, 0) : tickLabelView._textView()._getMeasureInfo()._size;

                var pos = _scaleModel._scale.value(tickLabelView.tick);

                // Ticks the scale cannot place (null or NaN) are hidden rather than positioned.
                if (pos == null || (TypeScript.Functions.isNaN(pos)))
                {
                    tickLabelView._visible = false;
                }
                else
                {

                    // Padding follows the same rule as _measure: the default on both sides without
                    // an option, and 0 for a missing side with one.
                    var paddingLeft = _definition._getDefaultLabelPadding();
                    var paddingRight = _definition._getDefaultLabelPadding();
                    {
                        IPaddingOption padding = this._labelPadding();

                        if (padding != null)
                        {
                            paddingLeft = (padding.left != null) ? padding.left.value : 0;

                            paddingRight = (padding.right != null) ? padding.right.value : 0;
                        }
                    }

                    var newRectangle = DrawingFactory.buildRectangle(rectangle.left + paddingLeft, rectangle.top, rectangle.width - paddingLeft - paddingRight, rectangle.height);

                    var radian = _Utility._degreeToRadian(angle);

                    // Example: a strip with left 100, width 60 and padding 5 and 5 gives a padded
                    // strip from 105 to 155 with centre x 130. A 20 by 10 label at tick position
                    // 200 is then laid out in the rectangle (120, 195, 20, 10).
                    var pt = DrawingFactory.buildPoint(newRectangle.center.x, pos.Value);

                    tickLabelView._setTextLocation(pt);

                    tickLabelView._setTextAngle(angle);

                    // The rotated rectangle stores the angle in radians, converted above, while
                    // the text angle stays in degrees.
                    tickLabelView._setRotatedRectangle(new _RectangleShape(pt.x, pt.y, size.width, size.height, radian));

                    tickLabelView._layout(render, DrawingFactory.buildRectangle(pt.x - size.width / 2, pt.y - size.height / 2, size.width, size.height), context);
                }
            }
        }

        protected override void _renderContentGroup(IRender groupRender, IRenderContext context)
        {

            this._renderLabelViews(groupRender, context);
        }

    }
}
