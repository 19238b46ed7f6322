/*
 * Lays out and draws a trendline text label made of a list of Expression objects, each measured,
 * stacked and centred inside one shared rectangle. _layout must run before anything is visible:
 * its first call measures the expressions through _calculateRectangle with a style from the
 * trendline expression text style policy, then picks an anchor on the trendline and moves the
 * rectangle and all expressions together through _translate. Drawing and translation both do
 * nothing until that rectangle exists. Polar and radar charts anchor relative to the radial axis
 * centre; Cartesian charts anchor by placement, position and axis reversal.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Used as a label that only lays out and draws, since its hit test never reports a hit.
    /// </summary>
    public class _ExpressionsLabelView : _BaseView<ITrendlineCartesianOverlayItemView>, IExpressionsLabelView, ISupportTranslateLabelView, ILabelView, IView, IQueryInterface, IViewWithHitTest
    {
        protected readonly List<Expression> _expressions;
        protected readonly ITrendlineTextOption _option;
        /// <summary>
        /// Null until the first _layout; afterwards it is moved in step with the expressions, so it
        /// always tracks their current on-screen bounds.
        /// </summary>
        protected IRectangle _rectangle;

        public _ExpressionsLabelView(ITrendlineCartesianOverlayItemView ownerView, List<Expression> expressions, ITrendlineTextOption option)
            : base(ownerView)
        {
            this._expressions = expressions;
            this._option = option;
        }

        /// <summary>
        /// Null when the owner does not implement the functional trendline interface;
        /// _getExpressionTextStyle depends on this cast.
        /// </summary>
        public IFunctionalTrendlineCartesianOverlayItemView _cartesianFunctionalTrendlineOverlayItemView()
        {
            return this._owner as IFunctionalTrendlineCartesianOverlayItemView;
        }

        /// <summary>
        /// Null entries are skipped and the pieces are joined with no separator, so two expressions
        /// "a" and "b" give "ab".
        /// </summary>
        public string _getText()
        {
            var texts = new List<string>();
            foreach (var expression in this._expressions)
            {
                if (expression != null)
                {
                    texts.push(expression.toString());
                }
            }
            return texts.join("");
        }

        /// <summary>
        /// Does nothing before layout has created the rectangle, so early calls cannot shift
        /// expressions away from their measured offsets.
        /// </summary>
        public void _translate(double dx, double dy)
        {
            if (this._rectangle != null)
            {
                this._rectangle.left += dx;
                this._rectangle.top += dy;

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

        /// <summary>
        /// Shifts are relative, so a repeated layout works from the rectangle's current position
        /// and still lands on the same point.
        /// </summary>
        public virtual void _layout(IRender render, List<IPoint> line, List<double> xs, List<double> ys)
        {
            if (this._rectangle == null)
            {
                this._rectangle = this._calculateRectangle(render, this._expressions);
            }

            // The anchor edges below are read from this clone of the current bounds, before this
            // call moves anything.
            var rectangle = this._rectangle.clone();

            var groupView = this._owner._getCartesianGroupView();
            var axisView = groupView._xAxisView();
            var center = rectangle.center;

            // Legend placement takes the first line point, pointAtX the middle one and any other
            // placement the last; with five points pointAtX picks index 2.
            var linePosition = ((this._option.placement == AnnotationPlacement.legend)
                ? line[0]
                : (this._option.placement == AnnotationPlacement.pointAtX)
                    ? line[(int)(line.Count / 2)]
                    : line[line.Count - 1]);
            // yPosition takes the same index choice from ys, so it belongs to the point chosen for
            // linePosition.
            var yPosition = ((this._option.placement == AnnotationPlacement.legend)
                ? ys[0]
                : (this._option.placement == AnnotationPlacement.pointAtX)
                    ? ys[(int)(Math.floor(line.Count / 2))]
                    : ys[ys.Count - 1]);
            
            var axisMode = groupView._getCartesianPlotView()._getAxisMode();
            if (axisMode == AxisMode.polar || axisMode == AxisMode.radar)
            {
                var radialAxisView = axisView as IRadialAxisView;

                // This first moves the label's centre onto the line point, so the anchor below is
                // measured from the label's final neighbourhood.
                this._translate(linePosition.x - center.x, linePosition.y - center.y);
                // The anchor is chosen relative to the radial axis centre; the final translate
                // then moves the label so that this anchor sits on the line point.
                center = this._getAnchorPoint(this._rectangle.clone(), DrawingFactory.buildPoint(radialAxisView._cx, radialAxisView._cy), _option.position);
            }
            else
            {
                if (!groupView._getSwapAxes())
                {
                    // For pointAtX the vertical centre is kept; otherwise the bottom edge is used
                    // when legend placement matches a non-reversed x axis (or non-legend matches a
                    // reversed one), else the top edge.
                    if (this._option.placement != AnnotationPlacement.pointAtX)
                    {
                        if ((this._option.placement == AnnotationPlacement.legend)
                            == (groupView._xAxisView()._scaleModel._getReversed() == false))
                        {
                            center.y = rectangle.bottom;
                        }
                        else
                        {
                            center.y = rectangle.top;
                        }
                    }

                    var dx = 0.0;
                    // Moving the anchor by -width/2 puts the label's left edge on the line point
                    // after the final translate; +width/2 puts its right edge there. onLine keeps
                    // it centred.
                    if (this._option.position != AnnotationPosition.onLine)
                    {
                        if ((this._option.position == AnnotationPosition.top)
                            == (groupView._yAxisView()._scaleModel._getReversed() == false))
                        {
                            dx = -rectangle.width / 2;
                        }
                        else
                        {
                            dx = rectangle.width / 2;
                        }
                    }

                    // The x axis origin, with null read as 0, is compared to the point's y value;
                    // when it is greater, the horizontal side is mirrored.
                    if (_Utility._toNonNullNumber(axisView._getAcutalOrigin(), 0) > yPosition)
                    {
                        dx = -dx;
                    }

                    center.x += dx;
                }
                else
                {
                    // With swapped axes the roles change: placement picks the left or right edge
                    // and position picks a vertical half-height shift.
                    if (this._option.placement != AnnotationPlacement.pointAtX)
                    {
                        if ((this._option.placement == AnnotationPlacement.legend)
                            == (groupView._xAxisView()._scaleModel._getReversed() == false))
                        {
                            center.x = rectangle.left;
                        }
                        else
                        {
                            center.x = rectangle.right;
                        }
                    }

                    var dy = 0.0;
                    if (this._option.position != AnnotationPosition.onLine)
                    {
                        if ((this._option.position == AnnotationPosition.top)
                            == (groupView._yAxisView()._scaleModel._getReversed() == false))
                        {
                            dy = rectangle.height / 2;
                        }
                        else
                        {
                            dy = -rectangle.height / 2;
                        }
                    }

                    // Mirrors the vertical shift under the same origin comparison as the unswapped
                    // case.
                    if (_Utility._toNonNullNumber(axisView._getAcutalOrigin(), 0) > yPosition)
                    {
                        dy = -dy;
                    }
                    center.y += dy;
                }
            }

            // Moves the rectangle and every expression so that the chosen anchor lands exactly on
            // linePosition.
            this._translate(linePosition.x - center.x, linePosition.y - center.y);

            // The default label adjustment policy then receives the label, its rectangle and the
            // plot area's rectangle.
            _DefaultLabelAdjustmentPolicy._defaultLabelAdjustmentPolicy().adjustLabel(this, this._rectangle, groupView
                ._getCartesianPlotView()
                ._getLayoutView()
                ._getPlotAreaView()
                ._getRectangle());
        }

        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }

        /// <summary>
        /// Nothing is rendered until _layout has produced the rectangle.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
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

        /// <summary>
        /// Expressions are stacked top to bottom: each is shifted down by the height already used
        /// plus its own height, so heights 10 and 12 give shifts of 10 and 22 and a total height of
        /// 22.
        /// </summary>
        protected IRectangle _calculateRectangle(IRender render, List<Expression> expressions)
        {
            var width = 0.0;
            var height = 0.0;

            foreach (var expression in expressions)
            {
                if (expression != null)
                {
                    // Measuring needs the resolved style first, because box() reports the size
                    // from this preview.
                    expression.preview(render, this._getExpressionTextStyle());
                    var box = expression.box();
                    expression.translate(0, height + box.height);
                    width = Math.max(width, box.width);
                    height += box.height;
                }
            }

            // The width is known only after every box is measured, so horizontal centring has to
            // come after the loop.
            this._alignExpressions(this._expressions, width);

            // The rectangle starts at the origin because the expressions were placed relative to
            // (0, 0); _layout later moves both together.
            return DrawingFactory.buildRectangle(0, 0, width, height);
        }

        /// <summary>
        /// Combines the option's own text style with the policy built from the plot's plugin
        /// options and plugin collection for this trendline view.
        /// </summary>
        private IStyle _getExpressionTextStyle()
        {
            var textStyle = this._option.textStyle;

            var definition = this._cartesianFunctionalTrendlineOverlayItemView()._cartesianTrendlineOverlayView()._getOverlayDefinition();
            var policy = _BuildInTrendlineExpressionTextStylePolicyBuilderCollection
                ._defaultBuildInTrendlineExpressionTextStylePolicyBuilders()
                ._trendlineExpressionTextStylePolicy(definition._getPlotConfigOption().plugins, definition._pluginCollection);
            return policy._getTextStyle(textStyle, this._cartesianFunctionalTrendlineOverlayItemView());
        }

        /// <summary>
        /// Centres each line in the widest one: with width 100, a box 60 wide moves right by 20.
        /// </summary>
        private void _alignExpressions(List<Expression> expressions, double width)
        {
            foreach (var item in expressions)
            {
                if (item != null)
                {
                    var box = item.box();
                    item.translate((width - box.width) / 2, 0);
                }
            }
        }
        /// <summary>
        /// onLine returns the rectangle's centre. Other positions return one of eight points one
        /// unit from the centre, the one nearest the given point.
        /// </summary>
        private IPoint _getAnchorPoint(IRectangle rectangle, IPoint point, AnnotationPosition position)
        {
            var center = rectangle.center;
            if (position == AnnotationPosition.onLine)
            {
                return center;
            }

            var positions = new List<IPoint>
            {
                DrawingFactory.buildPoint(center.x - 1, center.y - 1),
                DrawingFactory.buildPoint(center.x - 1, center.y),
                DrawingFactory.buildPoint(center.x - 1, center.y + 1),

                DrawingFactory.buildPoint(center.x, center.y + 1),
                DrawingFactory.buildPoint(center.x + 1, center.y + 1), 
                DrawingFactory.buildPoint(center.x + 1, center.y),
                DrawingFactory.buildPoint(center.x + 1, center.y - 1),

                DrawingFactory.buildPoint(center.x, center.y - 1)
            };

            if (position == AnnotationPosition.outsideInner)
            {
                var corners = new List<IPoint>
                {
                    DrawingFactory.buildPoint(rectangle.left, rectangle.top),
                    DrawingFactory.buildPoint(rectangle.left, center.y),
                    DrawingFactory.buildPoint(rectangle.left, rectangle.bottom),
                    
                    DrawingFactory.buildPoint(center.x, rectangle.bottom),
                    DrawingFactory.buildPoint(rectangle.right, rectangle.bottom), 
                    DrawingFactory.buildPoint(rectangle.right, center.y),
                    DrawingFactory.buildPoint(rectangle.right, rectangle.top),
                    
                    DrawingFactory.buildPoint(center.x, rectangle.top)
                };
                // For outsideInner the nearest index is shifted three steps around the same ring
                // of rectangle edge points: nearest index 1 (left middle) returns index 4, the
                // bottom-right corner.
                return corners[(int)((this._getNearestIndex(positions, point) + 3) % 8)];
            }

            return positions[(int)this._getNearestIndex(positions, point)];
        }
        /// <summary>
        /// Compares squared distances, which gives the same order as true distances. Because the
        /// comparison is strict, ties keep the earliest index, and an empty list returns 0.
        /// </summary>
        private double _getNearestIndex(List<IPoint> points, IPoint point)
        {
            var result = 0.0;
            var shortes = double.MaxValue;

            for (var i = 0; i < points.Count; i++)
            {
                var item = points[i];

                var distance = (point.x - item.x) * (point.x - item.x) + (point.y - item.y) * (point.y - item.y);
                if (distance < shortes)
                {
                    shortes = distance;
                    result = i;
                }
            }
            return result;
        }
    }
}
