/*
 * Draws a trendline's expressions as one label block placed next to the trendline. On first
 * layout, each expression is measured with the policy-derived text style, stacked top to bottom
 * and centred horizontally inside a box at the origin. The box is then moved so a chosen reference
 * point lands on an anchor taken from the line points. Which point is used depends on placement,
 * position, axis reversal, swapped axes and radial modes. The default label adjustment policy then
 * fits it to the plot area. _translate keeps the box and every expression in step, and drawing is
 * skipped until layout has produced the box.
 */
namespace GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.TypeScript;

public class _ExpressionsLabelView : _BaseView<ITrendlineCartesianOverlayItemView>, IExpressionsLabelView
{
    protected readonly List<Expression> _expressions;
    protected readonly Options.ITrendlineTextOption _option;
    protected IRectangle _rectangle;

    public _ExpressionsLabelView(ITrendlineCartesianOverlayItemView ownerView, List<Expression> expressions, Options.ITrendlineTextOption option)
        : base(ownerView)
    {
        this._expressions = expressions;
        this._option = option;
    }

    public IFunctionalTrendlineCartesianOverlayItemView _cartesianFunctionalTrendlineOverlayItemView()
    {
        // Null when the owner is not a functional trendline item view.
        return this._owner as IFunctionalTrendlineCartesianOverlayItemView;
    }

    public string _getText()
    {
        var texts = new List<string>();
        foreach (var expression in this._expressions)
        {
            if (expression != null)
            {
                // Null expressions are skipped and the rest are joined with no separator.
                texts.push(expression.toString());
            }
        }
        return texts.join("");
    }

    public void _translate(double dx, double dy)
    {
        // Before the first layout there is no box, so translation does nothing. Expressions and
        // box always move together.
        if (this._rectangle != null)
        {
            this._rectangle.top += dy;
            this._rectangle.left += dx;
            foreach (var expression in this._expressions)
            {
                if (expression != null)
                {
                    expression.translate(dx, dy);
                }
            }
        }
    }

    public List<Expression> expressions
    {
        get
        {
            return this._expressions;
        }
    }

    public virtual void _layout(IRender render, List<IPoint> line, List<double> xs, List<double> ys)
    {
        // The box is measured only once; later layouts reuse and keep moving the same box.
        if (this._rectangle == null)
        {
            var optRec = this._calculateRectangle(render, this._expressions);
            this._rectangle = optRec;
        }
        ICartesianGroupView cartesianGroupView = this._owner._getCartesianGroupView();
        var rectangle = this._rectangle.clone();
        var center = rectangle.center;
        IAxisView xAxis = cartesianGroupView._xAxisView();

        // 计算anchor
        IPoint anchor;
        double remark;

        if (this._option.placement == Options.LinePlacement.Start)
        { // 自由锚点，使用(xs[0], ys[0])作为锚点
            anchor = line[0];
            remark = ys[0];
        }
        else if (this._option.placement == Options.LinePlacement.Center)
        {
            // Count 5 gives floor(2.5) = 2; count 4 gives 2. The ys entry at the same index
            // supplies remark, so line and ys must be parallel and non-empty.
            var index = line.Count / (double)2;
            anchor = line.get(Math.floor(index));
            remark = ys.get(Math.floor(index));
        }
        else
        { // 右侧锚点，使用 (xs[xs.length - 1], ys[ys.length - 1])作为锚点
            anchor = line[line.Count - 1];
            // ys is indexed by line's length, so it must be at least as long as line.
            remark = ys[line.Count - 1];
        }

        Options.AxisMode axisMode = cartesianGroupView._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
        if (axisMode == Options.AxisMode.Polygonal || axisMode == Options.AxisMode.Radial)
        {
            IRadialAxisView xRadialAxis = xAxis as IRadialAxisView;
            // In radial modes, the box first shifts by the anchor's offset from the radial centre.
            // _getAnchorPoint then picks an edge point of the shifted box relative to that centre,
            // and that point becomes the new anchor. The reference centre keeps its pre-shift
            // value.
            this._translate(anchor.x - xRadialAxis._cx, anchor.y - xRadialAxis._cy);
            var newCenterPoint = this._getAnchorPoint(this._rectangle.clone(), DrawingFactory.buildPoint(xRadialAxis._cx, xRadialAxis._cy), this._option.position);
            anchor = newCenterPoint;
        }
        else
        {
            if (!cartesianGroupView._getCartesianPlotView()._isSwapedAxes())
            { // 不翻转
                if (this._option.placement != Options.LinePlacement.Center)
                { // 靠边
                    // Start with a non-reversed x axis, or end with a reversed one, uses the
                    // bottom edge as the reference; otherwise the top edge is used.
                    if ((this._option.placement == Options.LinePlacement.Start) ==
                        ((cartesianGroupView._xAxisView()._scaleModel._getReversed() ? 1 : 0) == 0))
                    {
                        center.y = rectangle.bottom;
                    }
                    else
                    {
                        center.y = rectangle.top;
                    }
                }
                // 距离边的偏移量
                double offset = 0;
                if (this._option.position != Options.AnnotationPosition.Center)
                { // 靠边
                    // Outside on a non-reversed y axis, or any other non-centre position on a
                    // reversed y axis, moves the reference to the left edge. Otherwise it moves to
                    // the right edge. The reference lands on the anchor, so the box ends up on the
                    // opposite side. For width 40, an offset of -20 puts the left edge on the
                    // anchor and the box extends right.
                    if ((this._option.position == Options.AnnotationPosition.Outside) ==
                        ((cartesianGroupView._yAxisView()._scaleModel._getReversed() ? 1 : 0) == 0))
                    {
                        offset = -rectangle.width / (double)2;
                    }
                    else
                    {
                        offset = rectangle.width / (double)2;
                    }
                } // offset < 0 偏左，offset > 0 偏右

                // A missing origin counts as 0. When the anchor's value lies below the origin, the
                // side flips. With origin 0 and remark -5, an offset of -20 becomes +20.
                double? originOptional = xAxis._getAcutalOrigin();
                double origin = originOptional == null ? 0 : (double)originOptional;
                if (origin > remark)
                {
                    offset = -offset;
                }
                center.x = center.x + offset;
            }
            else
            {
                // With swapped axes the roles of the edges swap: left or right edge for placement,
                // and a vertical offset of half the height for position.
                if (this._option.placement != Options.LinePlacement.Center)
                { // 靠边
                    if ((this._option.placement == Options.LinePlacement.Start) == ((cartesianGroupView._xAxisView()._scaleModel._getReversed() ? 1 : 0) == 0))
                    {
                        center.x = rectangle.left;
                    }
                    else
                    {
                        center.x = rectangle.right;
                    }
                }

                double offset = 0;
                if (this._option.position != Options.AnnotationPosition.Center)
                { // 靠边
                    if ((this._option.position == Options.AnnotationPosition.Outside) ==
                        ((cartesianGroupView._yAxisView()._scaleModel._getReversed() ? 1 : 0) == 0))
                    {
                        offset = rectangle.height / (double)2;
                    }
                    else
                    {
                        offset = -rectangle.height / (double)2;
                    }
                }
                double? originOptional = xAxis._getAcutalOrigin();
                double origin = originOptional == null ? 0 : (double)originOptional;
                if (origin > remark)
                {
                    offset = -offset;
                }
                center.y = center.y + offset;
            }
        }

        // Moves the box so the chosen reference point coincides with the anchor.
        this._translate(anchor.x - center.x, anchor.y - center.y);

        // The adjustment policy receives the plot area rectangle so it can reposition the label
        // within it.
        _DefaultLabelAdjustmentPolicy._defaultLabelAdjustmentPolicy()
            .adjustLabel(this, this._rectangle, cartesianGroupView._getCartesianPlotView()._getLayoutView()._getPlotAreaView()
            ._getRectangle());
    }

    protected override void _drawView(IRender render, IRenderContext context)
    {
        // Nothing is drawn until _layout has created the box.
        if (this._rectangle != null)
        {
            foreach (var expression in this._expressions)
            {
                if (expression != null)
                {
                    expression.render(render);
                }
            }
        }
    }

    protected IRectangle _calculateRectangle(IRender render, List<Expression> expressions)
    {
        IRectangle rectangleOptional;
        var width = (double)0;
        var height = (double)0;

        foreach (var expression in expressions)
        {
            if (expression != null)
            {
                expression.preview(render, this._getTextStyle());
                rectangleOptional = expression.box();
                width = Math.max(width, rectangleOptional.width);
                // Each expression moves down by the height stacked so far plus its own height.
                // Heights 10 and 12 give shifts of 10 and 22 and a total height of 22.
                expression.translate(0, height + rectangleOptional.height);
                height = height + rectangleOptional.height;
            }
        }
        // Centring needs the widest expression, so it runs only after the loop.
        this._alignExpressions(this._expressions, width);

        return DrawingFactory.buildRectangle(
            0,
            0,
            width,
            height
        );
    }

    IStyle _getTextStyle()
    {
        var textStyleOption = this._option.textStyle;
        // The text style comes from a policy chosen from the plot's plugin options and the
        // overlay's plugin collection. The option's text style and this owner view are then
        // applied.
        var overlayDefinition = this._cartesianFunctionalTrendlineOverlayItemView()._cartesianTrendlineOverlayView()._getOverlayDefinition();
        var textStylePolicy = _BuildInTrendlineExpressionTextStylePolicyBuilderCollection._defaultBuildInTrendlineExpressionTextStylePolicyBuilders()
                         ._trendlineExpressionTextStylePolicy(overlayDefinition._getPlotConfigOption().plugins, overlayDefinition._pluginCollection);
        return textStylePolicy._getTextStyle(textStyleOption, this._cartesianFunctionalTrendlineOverlayItemView());
    }
    void _alignExpressions(List<Expression> expressions, double width)
    {
        foreach (Expression expression in expressions)
        {
            if (expression != null)
            {
                IRectangle obsOptional = expression.box();
                // Each expression shifts right by half its slack. Width 50 with a 30-wide
                // expression shifts it by 10.
                expression.translate((width - obsOptional.width) / 2, 0);
            }
        }
    }
    // 平移后的中心点
    IPoint _getAnchorPoint(IRectangle rectangle, IPoint origin, Options.AnnotationPosition position)
    {
        IPoint center = rectangle.center;
        if (position == Options.AnnotationPosition.Center)
        {
            return center;
        }
        // Eight probe points one unit from the centre, listed in the same order as the corners and
        // edge midpoints below, so an index into one list picks the matching entry in the other.
        List<IPoint> points = new List<IPoint>(){
      DrawingFactory.buildPoint(center.x - 1, center.y - 1),
      DrawingFactory.buildPoint(center.x - 1, center.y  ),
      DrawingFactory.buildPoint(center.x - 1, center.y + 1),
      DrawingFactory.buildPoint(center.x    , center.y + 1),
      DrawingFactory.buildPoint(center.x + 1, center.y + 1),
      DrawingFactory.buildPoint(center.x + 1, center.y ),
      DrawingFactory.buildPoint(center.x + 1, center.y - 1),
      DrawingFactory.buildPoint(center.x    , center.y - 1)
    };
        List<IPoint> corners = new List<IPoint>(){
      DrawingFactory.buildPoint(rectangle.left ,       rectangle.top),
      DrawingFactory.buildPoint(rectangle.left ,       center.y  ),
      DrawingFactory.buildPoint(rectangle.left ,       rectangle.bottom),
      DrawingFactory.buildPoint(center.x,     rectangle.bottom),
      DrawingFactory.buildPoint(rectangle.right,       rectangle.bottom),
      DrawingFactory.buildPoint(rectangle.right,       center.y  ),
      DrawingFactory.buildPoint(rectangle.right,       rectangle.top),
      DrawingFactory.buildPoint(center.x,     rectangle.top),
    };

        // The probe nearest the origin shows which side of the box faces the origin. Non-outside
        // positions take that facing corner or edge midpoint.
        var index = this._getNearestPointIndex(points, origin);
        if (position != Options.AnnotationPosition.Outside)
        {
            return corners.get(index);
        }
        // 返回距离维比较远的锚点
        return corners.get((index + 4) % 8);
    }
    // 返回距离最近的点的index
    double _getNearestPointIndex(List<IPoint> points, IPoint target)
    {
        var index = (double)0;
        IPoint point;
        double newDist = 0, minDist = double.MaxValue;
        for (var i = 0; i < points.Count; i++)
        {
            point = points[i];
            // Squared distance is enough for comparison, so no square root is taken.
            newDist = (target.x - point.x) * (target.x - point.x) + (target.y - point.y) * (target.y - point.y);
            // The comparison is strict, so on ties the earliest index wins. An empty list returns
            // 0.
            if (!(newDist < minDist))
            {
                continue;
            }
            minDist = newDist;
            index = i;
        }
        return index;
    }
}
