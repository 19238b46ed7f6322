/*
 * Lays out a mirrored line Cartesian chart by shifting the horizontal scale range by 20% of the
 * plot's logical width and giving the horizontal axis a rectangle that is 20% of that width wide.
 * The vertical axis is anchored to the same 20% line. Each layout method sizes its axis, picks a
 * place from the view and label positions, then publishes content and other-side rectangles on the
 * render context only for the length of the axis's own _layout call.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// EChart mirror XyCartesianCoordinateSystem视图布局策略。
    /// </summary>
    public class _EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy : _EChartXyCartesianCoordinateSystemViewLayoutPolicy
    {
        /// <summary>
        /// 初始化<see cref="_EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy"/>类的新实例。
        /// </summary>
        /// <param name="layoutOption">资源值。</param>
        public _EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy(ICoordinateSystemLayoutOption layoutOption) : base(layoutOption)
        {

        }

        /// <summary>
        /// 设置横轴视图数值范围。
        /// </summary>
        /// <param name="horizontalAxisView">横轴视图。</param>
        /// <param name="plotLogicRect">坐标系逻辑矩形。</param>
        /// <param name="scaleDirty">比例尺是否有效。</param>
        protected override void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            // A null direction counts as not forward. Forward keeps the right edge and starts the
            // range 20% in; otherwise the left edge stays and the range stops 20% short. For left
            // 0 and width 500, forward gives [100, 500] and otherwise [0, 400].
            if (horizontalAxisView._getIsForwardDirection().GetValueOrDefault())
            {
                // scaleDirty only chooses between _setRange and _internalSetRange; the range
                // values are the same on both paths.
                if (scaleDirty)
                {
                    horizontalAxisView._scaleModel._setRange(new List<double> { plotLogicRect.left + plotLogicRect.width * 0.2, plotLogicRect.right });
                }
                else
                {
                    horizontalAxisView._scaleModel._internalSetRange(new List<double> { plotLogicRect.left + plotLogicRect.width * 0.2, plotLogicRect.right });
                }
            }
            else
            {
                if (scaleDirty)
                {
                    horizontalAxisView._scaleModel._setRange(new List<double> { plotLogicRect.left, plotLogicRect.right - plotLogicRect.width * 0.2 });
                }
                else
                {
                    horizontalAxisView._scaleModel._internalSetRange(new List<double> { plotLogicRect.left, plotLogicRect.right - plotLogicRect.width * 0.2 });
                }
            }
        }
        /// <summary>
        /// 布局横轴视图。
        /// </summary>
        /// <param name="axisView">横轴视图。</param>
        /// <param name="render">渲染器。</param>
        /// <param name="rectangle">逻辑矩形容器。</param>
        /// <param name="context">渲染上下文。</param>
        /// <param name="padding">内边距。</param>
        /// <param name="plotLogicRect">图表区逻辑矩形。</param>
        /// <param name="plotRect">图表区矩形。</param>
        /// <param name="verticalBaseAxisView">基轴视图。</param>
        protected override void _layoutHorizontalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView verticalBaseAxisView)
        {
            // Height may use the whole container height, but width is capped at the plot's logical
            // width.
            ISize maxSize = DrawingFactory.buildSize(plotLogicRect.width, rectangle.height);
            List<double> axisSize = _getHorizontalAxisViewHeight(axisView, maxSize, render);
            // The helper's list holds the axis height first and the other-side height second.
            double axisViewHeight = axisSize.get(0);
            double? otherSideAxisViewHeight = axisSize.get(1);

            Position viewPosition = axisView.getViewPosition();
            Position LabelPosition = axisView.getLabelPosition();

            double? actualOrigin = axisView._getAcutalOrigin();

            bool hasOtherSide = axisView._hasOtherSide();
            IRectangle layoutRect = _calcLayoutRect(rectangle, padding);

            // The origin is mapped through the vertical base axis scale to a y coordinate only
            // when both exist; otherwise the axis is placed against the padded layout rectangle.
            double? baseOrigin = null;
            if (actualOrigin.HasValue && verticalBaseAxisView != null)
            {
                baseOrigin = verticalBaseAxisView._scaleModel._value(actualOrigin);
            }
            // The axis starts 20% in when forward, or at the left edge otherwise, and its top
            // stays zero until set below. For left 0 and width 500, forward spans x 100 to 200.
            IRectangle axisViewRect = axisView._getIsForwardDirection().GetValueOrDefault() ? DrawingFactory.buildRectangle(
                plotLogicRect.left + plotLogicRect.width * 0.2,
                0,
                plotLogicRect.width * 0.2,
                axisViewHeight) :
                DrawingFactory.buildRectangle(
                plotLogicRect.left,
                0,
                plotLogicRect.width * 0.2,
                axisViewHeight);
            // Unlike the axis rectangle, the other-side rectangle spans the full plot width.
            IRectangle otherSideRect = hasOtherSide ? DrawingFactory.buildRectangle(plotLogicRect.left, 0, plotLogicRect.width, otherSideAxisViewHeight.Value) : null;

            if (baseOrigin.HasValue)
            {
                // Top puts the axis just above the mapped origin and Bottom starts it at the
                // origin; other positions leave top at zero.
                if (viewPosition == Position.Top)
                {
                    axisViewRect.top = baseOrigin.Value - axisViewHeight;
                }
                else if (viewPosition == Position.Bottom)
                {
                    axisViewRect.top = baseOrigin.Value;
                }
            }
            else if (viewPosition == Position.Top)
            {
                axisViewRect.top = layoutRect.top - axisViewHeight;
            }
            else if (viewPosition == Position.Bottom)
            {
                axisViewRect.top = layoutRect.bottom;
            }
            // The other side follows the label position, not the view position, and is placed
            // against the layout rectangle's edges even when an origin is known.
            if (otherSideRect != null)
            {
                if (LabelPosition == Position.Top)
                {
                    otherSideRect.top = layoutRect.top - otherSideAxisViewHeight.Value;
                }
                else if (LabelPosition == Position.Bottom)
                {
                    otherSideRect.top = layoutRect.bottom;
                }
            }
            // Combines the logical plot's left, top and width with the actual plot rectangle's
            // height.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(
                plotLogicRect.left,
                plotLogicRect.top,
                plotLogicRect.width,
                plotRect.height);
            if (hasOtherSide)
            {
                // Both context rectangles are set just around the _layout call and reset to null
                // afterwards, so later work on the same context does not pick up these values.
                context._otherSideRect = otherSideRect;
                {
                    axisView._layout(render, axisViewRect, context);
                }
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, axisViewRect, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
        }

        /// <summary>
        /// 布局纵轴视图。
        /// </summary>
        /// <param name="axisView">纵轴视图。</param>
        /// <param name="render">渲染器。</param>
        /// <param name="rectangle">逻辑矩形容器。</param>
        /// <param name="context">渲染上下文。</param>
        /// <param name="padding">内边距。</param>
        /// <param name="plotLogicRect">图表区逻辑矩形。</param>
        /// <param name="plotRect">图表区矩形。</param>
        /// <param name="horizontalBaseAxisView">基轴视图。</param>
        protected override void _layoutVerticalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView horizontalBaseAxisView)
        {
            // Width may use the whole container width, but height is capped at the plot's logical
            // height; the list holds the axis width first, then the other-side width.
            ISize maxSize = DrawingFactory.buildSize(rectangle.width, plotLogicRect.height);
            List<double> axisSize = _getVerticanAxisViewWidth(axisView, maxSize, render);
            double axisViewWidth = axisSize.get(0);
            double? otherSideAxisViewWidth = axisSize.get(1);
            
            Position viewPosition = axisView.getViewPosition();
            Position LabelPosition = axisView.getLabelPosition();
            bool hasOtherSide = axisView._hasOtherSide();
            IRectangle layoutRect = _calcLayoutRect(rectangle, padding);
            // The rectangle starts at the 20% line of the plot's logical width and at the plot's
            // top.
            IRectangle axisViewRect = DrawingFactory.buildRectangle(
                plotLogicRect.left + plotLogicRect.width * 0.2,
                plotLogicRect.top,
                plotLogicRect.height,
                axisViewWidth);
            // The other-side rectangle starts at x 0 and is moved horizontally below.
            IRectangle otherSideRect = hasOtherSide ? DrawingFactory.buildRectangle(0, plotLogicRect.top, plotLogicRect.height, otherSideAxisViewWidth.Value) : null;

            // A Left view position shifts the axis left by its own width so that its right edge
            // sits on the 20% line. For left 0, width 500 and axis width 40, Left puts it at x 60.
            if (viewPosition == Position.Left)
            {
                axisViewRect.left = axisViewRect.left - axisViewWidth;
            }

            if (otherSideRect != null)
            {
                // Besides placing the other side outside the layout rectangle, this takes its
                // width off the matching padding side; other label positions leave its left at
                // zero and the padding unchanged.
                if (LabelPosition == Position.Left)
                {
                    otherSideRect.left = layoutRect.left - otherSideAxisViewWidth.Value;
                    padding._left -= otherSideAxisViewWidth.Value;
                }
                else if (LabelPosition == Position.Right)
                {
                    otherSideRect.left = layoutRect.right;
                    padding._right -= otherSideAxisViewWidth.Value;
                }
            }

            // Uses the actual plot width with the logical height, the converse of the horizontal
            // case.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(
                plotLogicRect.left,
                plotLogicRect.top,
                plotRect.width,
                plotLogicRect.height);
            // Same set, lay out, then clear order on the context as for the horizontal axis.
            if (hasOtherSide)
            {
                context._otherSideRect = otherSideRect;
                {
                    axisView._layout(render, axisViewRect, context);
                }
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, axisViewRect, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
        }
    }
}
