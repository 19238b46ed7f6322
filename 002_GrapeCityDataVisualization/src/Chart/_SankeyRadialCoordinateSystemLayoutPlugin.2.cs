/*
 * Lays out a radial Sankey chart as a circular sector inside the given rectangle and returns the
 * square that encloses the chosen circle. It first measures the bare sector (arc points at the
 * outer and inner radius) at a probe radius of 15 to get an upper bound on the radius. It then
 * runs a bisection search that lays out the plot views at each trial radius until the union of
 * their shapes just fits the rectangle. Afterwards it moves the center, applies any inner minimum
 * size or plots margin rectangle, and lays the plots out again at the final radius. The view's
 * polar center and radius, and the context's overlap flag, are shared state changed during these
 * layouts.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using _Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    //LayoutEngine
    public class _SankeyRadialCoordinateSystemLayoutPlugin : _BaseCoordinateSystemViewLayoutPolicy<ISankeyRadialCoordinateSystemView>,
        ICoordinateSystemViewLayoutPolicy,
        ICoordinateSystemViewLayoutPolicyBuilder,
        IQueryInterface,
        IPlugin
    {
        /// <summary>
        /// Sets the plugin identity used for lookup and ordering: its name, its group and a
        /// priority of 0.
        /// </summary>
        public _SankeyRadialCoordinateSystemLayoutPlugin()
        {
            name = "_SankeyRadialCoordinateSystemLayoutPlugin";
            type = "CoordinateSystemLayoutPluginGroup";
            priority = 0;
        }

        /// <summary>
        /// Yields null when the view is not a radial Sankey view.
        /// </summary>
        protected override ISankeyRadialCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            return view as ISankeyRadialCoordinateSystemView;
        }
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(ISankeyRadialCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // The search starts from the middle of the available rectangle; the center is
            // corrected later from the measured bounds.
            var center = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2, rectangle.top + rectangle.height / 2);

            //calculat radius
            double tempRadius = 15;
            IRectangle top = rectangle.clone();
            var bounds = this.calculatPlotListViewBounds(coordinateSystemView, center, tempRadius);
            // Sector bounds grow linearly with the radius, so scaling the probe radius by the
            // tighter of the two fit ratios gives the largest radius at which the bare sector
            // fits. Example: a 90° sector starting at 0 has 15×15 bounds at radius 15, so in a
            // 400×300 rectangle maxRadius = min(400/15, 300/15) × 15 = 300.
            var maxRadius = _Math.min(top.width / bounds.width, top.height / bounds.height) * tempRadius;
            double minRadius = 0;
            // The list holds the radius found by the search and the union bounds of the laid-out
            // shapes; the bounds stay null if the loop never runs.
            var rectangle2 = this.calculatePlotListViewBounds(render, top, context, center, minRadius, maxRadius, coordinateSystemView);
            tempRadius = (double) rectangle2[0];
            var r2 = rectangle2[1] as IRectangle;

            if (r2 != null)
            {
                // adjust center Point
                center = DrawingFactory.buildPoint(center.x - r2.left, center.y - r2.top);

                var innerMinSize = coordinateSystemView._getDefinition()._getPlotAreaOption().innerMinSize;
                var box = DrawingFactory.buildRectangle(center.x - tempRadius, center.y - tempRadius, tempRadius * 2, tempRadius * 2);
                var plotsMarginRectangle = context._plotsMarginRectangle;
                if (innerMinSize != null && plotsMarginRectangle == null)
                {
                    // The minimum size only widens or heightens the box about its middle; it is
                    // skipped when a plots margin rectangle is present, since that rectangle sets
                    // the box instead.
                    box = applyInnerMinSize(box, rectangle, innerMinSize);
                    if (box != null)
                    {
                        var boxWidth = box.right - box.left;
                        var boxHeight = box.bottom - box.top;
                        // The circle must fit the smaller side, so the radius is half of it and
                        // the center sits in the middle of the square inscribed against the box's
                        // left or top edge.
                        tempRadius = _Math.min(boxWidth, boxHeight) * 0.5;

                        if (boxWidth > boxHeight)
                        {
                            center.x = box.left + box.width * 0.5;
                            center.y = box.top + tempRadius;
                        }
                        else
                        {
                            center.x = box.left + tempRadius;
                            center.y = box.top + box.height * 0.5;
                        }
                    }
                }

                if (plotsMarginRectangle != null)
                {
                    // Mutates box in place, snapping its right and bottom edges to the margin
                    // rectangle and pulling its left and top edges in to the margin when they lie
                    // outside it.
                    _applyPlotsMarginRectangle(box, plotsMarginRectangle);

                    var boxWidth = box.right - box.left;
                    var boxHeight = box.bottom - box.top;
                    tempRadius = _Math.min(boxWidth, boxHeight) * 0.5;

                    if (boxWidth > boxHeight)
                    {
                        center.x = box.left + box.width * 0.5;
                        center.y = box.top + tempRadius;
                    }
                    else
                    {
                        center.x = box.left + tempRadius;
                        center.y = box.top + box.height * 0.5;
                    }

                    // Lays the plots out again so the view's center, radius and shapes match the
                    // final circle; the returned bounds are not used here.
                    this.calculatePlotListViewBounds(render, top, context, center, tempRadius, coordinateSystemView);
                }
                else
                {
                    // Final layout at the chosen radius; its bounds show how far the shapes
                    // overhang the original rectangle on each side.
                    var boundsRec = this.calculatePlotListViewBounds(render, top, context, center, tempRadius, coordinateSystemView);

                    if (boundsRec != null)
                    {
                        // Negative left or top values and positive right or bottom values mean the
                        // shapes stick out past that edge.
                        var left1 = boundsRec.left - top.left;
                        var right1 = boundsRec.right - top.right;
                        var top2 = boundsRec.top - top.top;
                        var bottom1 = boundsRec.bottom - top.bottom;

                        center = adjustToPlotsMarginRectangle(center, left1, right1, top2, bottom1);
                    }
                }
            }

            return new _CoordinateSystemLayoutResult(
                DrawingFactory.buildRectangle(center.x - tempRadius, center.y - tempRadius, tempRadius * 2, tempRadius * 2), null);

        }

        /// <summary>
        /// The right edge is set to the margin's right whether the box was wider or narrower, by
        /// resizing width against the possibly raised left; the same holds for bottom and height.
        /// </summary>
        protected override void _applyPlotsMarginRectangle(IRectangle innerPlotAreaRectangle, IRectangle plotsMarginRectangle)
        {
            if (innerPlotAreaRectangle.left < plotsMarginRectangle.left)
            {
                innerPlotAreaRectangle.left = plotsMarginRectangle.left;
            }
            if (innerPlotAreaRectangle.right > plotsMarginRectangle.right)
            {
                innerPlotAreaRectangle.width = plotsMarginRectangle.right - innerPlotAreaRectangle.left;
            }
            else
            {
                innerPlotAreaRectangle.width += plotsMarginRectangle.right - innerPlotAreaRectangle.right;
            }
            if (innerPlotAreaRectangle.top < plotsMarginRectangle.top)
            {
                innerPlotAreaRectangle.top = plotsMarginRectangle.top;
            }
            if (innerPlotAreaRectangle.bottom > plotsMarginRectangle.bottom)
            {
                innerPlotAreaRectangle.height = plotsMarginRectangle.bottom - innerPlotAreaRectangle.top;
            }
            else
            {
                innerPlotAreaRectangle.height += plotsMarginRectangle.bottom - innerPlotAreaRectangle.bottom;
            }
        }

        //LayoutPolicyBuilder
        public ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption option)
        {
            // Returns this policy only for a radial Sankey view whose definition type is exactly
            // "SankeyRadial"; any other view yields null so another builder can claim it.
            var type = view._getDefinition()._getType();
            if (view is ISankeyRadialCoordinateSystemView)
            {
                if (type == "SankeyRadial")
                {
                    return this;
                }
            }

            return null;
        }
        #region plugin
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        /// <summary>
        /// Answers only the builder interface name and this plugin's own name; every other name
        /// yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ICoordinateSystemViewLayoutPolicyBuilder" || name == "SankeyRadialCoordinateSystemLayoutPlugin")
            {
                return this;
            }

            return null;
        }
        #endregion
        /// <summary>
        /// Measures the bare sector without laying out any plot: it samples the outer arc and the
        /// inner arc at the same angles and returns their axis-aligned bounding box. At least the
        /// start and end angles are always sampled, so the point list is never empty.
        /// </summary>
        private IRectangle calculatPlotListViewBounds(ISankeyRadialCoordinateSystemView coordinateSystemView, IPoint center, double tempRadius)
        {
            var points = new List<IPoint>();
            var radiusList = new List<double>();

            double sweep = this.calculatSweeping(coordinateSystemView);//扇形角度弧度
            var startAngle = this.calculatStartAngle(coordinateSystemView);//扇形起始角度弧度
            // Rounding to 5 decimals lets the end angle compare equal to a rounded sample that
            // lands on it, so it is not added twice.
            var endAngle = _Utility._toFixed(startAngle + sweep, 5, true);

            // Samples every multiple of π/24 (7.5°) strictly inside the sweep, so arcs that pass
            // an extreme such as straight up still push the bounds out far enough.
            for (var i = _Math.ceil(startAngle / (_Math.PI / 24)) * (_Math.PI / 24); i < endAngle; i += _Math.PI / 24)
            {
                radiusList.push(_Utility._toFixed(i, 5, true));
            }
            if (radiusList.indexOf(startAngle) < 0) radiusList.push(startAngle);
            if (radiusList.indexOf(endAngle) < 0) radiusList.push(endAngle);
            // Inner arc radius, where the node band begins.
            var min = this.calculatMiddle(tempRadius, coordinateSystemView);

            foreach (var vr in radiusList)
            {
                var x = _Math.cos(vr);
                var y = _Math.sin(vr);
                {
                    IPoint temp = null, pointR = null;
                    temp = center.clone();
                    temp.x += tempRadius * x;
                    temp.y += tempRadius * y;
                    pointR = center.clone();
                    pointR.x += min * x;
                    pointR.y += min * y;

                    foreach (var vs in new List<IPoint>() { temp, pointR })
                    {
                        points.push(vs);
                    }
                }
            }

            // NaN marks a bound not yet set, so the first point starts all four bounds.
            double minx = double.NaN, maxx = double.NaN, miny = double.NaN,
                maxy = double.NaN;
            foreach (var v in points)
            {
                minx = Functions.isNaN(minx) ? v.x : _Math.min(v.x, minx);
                maxx = Functions.isNaN(maxx) ? v.x : _Math.max(v.x, maxx);
                miny = Functions.isNaN(miny) ? v.y : _Math.min(v.y, miny);
                maxy = Functions.isNaN(maxy) ? v.y : _Math.max(v.y, maxy);
            }
            return DrawingFactory.buildRectangle(minx, miny, maxx - minx, maxy - miny);
        }

        private double calculatSweeping(ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            // Converts the configured sweep from degrees to radians.
            return coordinateSystemView._getSankeyPlotView()._getSankeyRadialPlotDefinition()._getSankeyPlotConfigOption().sweep * _Math.PI / 180;
        }

        private double calculatStartAngle(ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            // Degrees to radians plus 3π/2, so a start angle of 0 points straight up on a screen
            // whose y axis grows downward (cos = 0, sin = −1).
            return coordinateSystemView._getSankeyPlotView()._getSankeyRadialPlotDefinition()._getSankeyPlotConfigOption()
                       .startAngle * _Math.PI / 180 + _Math.PI * 3 / 2;
        }

        /// <summary>
        /// Returns the inner radius left after the node band is removed; for example a node height
        /// of 0.2 at radius 100 gives 80.
        /// </summary>
        private double calculatMiddle(double tempRadius, ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            var _nodeHeightInPercentageOfRadius =
                coordinateSystemView._getSankeyPlotView()._getSankeyRadialPlotDefinition()
                    ._nodeHeightInPercentageOfRadius;
            return (1 - _nodeHeightInPercentageOfRadius) * tempRadius;
        }

        /// <summary>
        /// Bisection search over [radius, tempRadius] for the radius whose laid-out shapes exactly
        /// touch the rectangle. Too large on either axis lowers the upper bound, smaller on both
        /// axes raises the lower bound, and a touch on one axis stops early. Example: the range [0,
        /// 300] first tries 150. The ±1 steps make the range shrink until the bounds cross, and the
        /// last trial radius is returned even when no exact touch is found.
        /// </summary>
        private List<object> calculatePlotListViewBounds(IRender render, IRectangle rectangle, IRenderContext context, IPoint center, double radius, double tempRadius, ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            IRectangle boundingRec = null;
            var radius1 = radius;
            // Overlap checking is turned off during the trial layouts.
            context._checkOverlap = false;
            while (radius <= tempRadius)
            {
                radius1 = (tempRadius - radius) / 2 + radius;

                boundingRec = this.calculatePlotListViewBounds(render, rectangle, context, center, radius1, coordinateSystemView);
                if (boundingRec.width > rectangle.width || boundingRec.height > rectangle.height)
                {
                    tempRadius = radius1 - 1;
                }
                else if (boundingRec.width < rectangle.width && boundingRec.height < rectangle.height)
                {
                    radius = radius1 + 1;
                }
                else
                {
                    break;
                }
            }

            context._checkOverlap = false;
            return new List<object>() { radius1, boundingRec };
        }

        /// <summary>
        /// Performs a real layout at the given radius and returns the union of the bare sector
        /// bounds with the bounding box of every layout shape, such as labels that reach past the
        /// arc.
        /// </summary>
        private IRectangle calculatePlotListViewBounds(IRender render, IRectangle rectangle, IRenderContext context, IPoint center, double adaptiveRadius, ISankeyRadialCoordinateSystemView coordinateSystemView)
        {
            List<_RectangleShape> layoutShapeList = new List<_RectangleShape>();
            IRectangle rectangle1, maximumRect;
            rectangle1 = this.calculatPlotListViewBounds(coordinateSystemView, center, adaptiveRadius);

            // The polar center and radius must be set before the plot list is laid out, because
            // the plot views read them during layout.
            if (coordinateSystemView is IPolarCoordinateSystemLayoutModel)
            {
                (coordinateSystemView as IPolarCoordinateSystemLayoutModel)._setCenter(center);
                (coordinateSystemView as IPolarCoordinateSystemLayoutModel)._setRadius(adaptiveRadius);
            }

            var plotListView = coordinateSystemView._getPlotListView();

            plotListView._layout(render, rectangle1, context);

            var plotViewList = plotListView._getPlotViews();
            for (int count1 = 0; count1 < plotViewList.Length; count1++)
            {
                ISankeyRadialPlotView plotView = plotViewList[count1] as ISankeyRadialPlotView;
                // Only radial Sankey plot views are expected here; their layout shapes are
                // appended one by one to the flat list.
                layoutShapeList.push(plotView._getLayoutShapes().toArray());
            }
            maximumRect = rectangle1.clone();
            foreach (var v in layoutShapeList)
            {
                double x1 = 0,
                    x2 = 0,
                    y1 = 0,
                    y2 = 0;
                x1 = _Math.min(v.leftTop.x, v.rightTop.x, v.rightBottom.x, v.leftBottom.x);
                x2 = _Math.max(v.leftTop.x, v.rightTop.x, v.rightBottom.x, v.leftBottom.x);
                // With y growing downward, y2 is the minimum and therefore the top edge, and y1
                // the bottom edge, of the shape's axis-aligned box.
                y1 = _Math.max(v.leftTop.y, v.rightTop.y, v.rightBottom.y, v.leftBottom.y);
                y2 = _Math.min(v.leftTop.y, v.rightTop.y, v.rightBottom.y, v.leftBottom.y);
                maximumRect = _RectangleUtility._unionOfRectangles(maximumRect, DrawingFactory.buildRectangle(x1, y2, x2 - x1, y1 - y2));
            }
            return maximumRect;
        }

        /// <summary>
        /// Grows the rectangle in place to the requested minimum width and height, splitting the
        /// growth evenly on both sides; it never shrinks it. Fraction values scale the parent's
        /// size, Pixel values are taken as-is, and other types are ignored. Example: width 100 with
        /// a minimum of 160 moves left by 30 and sets width 160.
        /// </summary>
        private IRectangle applyInnerMinSize(IRectangle rectangle, IRectangle parentRectangle, ISizeOption size)
        {
            if (size == null)
            {
                return rectangle;
            }

            double? bestHeight = null;
            var height = size.height;
            if (height != null)
            {
                if (height.type == ValueType.Fraction)
                {
                    bestHeight = height.value * parentRectangle.height;
                }
                else if (height.type == ValueType.Pixel)
                {
                    bestHeight = height.value;
                }
            }

            double? bestWidth = null;
            var width = size.width;
            if (width != null)
            {
                if (width.type == ValueType.Fraction)
                {
                    bestWidth = width.value * parentRectangle.width;
                }
                else if (width.type == ValueType.Pixel)
                {
                    bestWidth = width.value;
                }
            }

            if (bestWidth != null)
            {
                if (rectangle.width < bestWidth)
                {
                    var d = bestWidth.Value - rectangle.width;
                    rectangle.left -= d * 0.5;
                    rectangle.width += d;
                }
            }

            if (bestHeight != null)
            {
                if (rectangle.height < bestHeight)
                {
                    var d = bestHeight.Value - rectangle.height;
                    rectangle.top -= d * 0.5;
                    rectangle.height += d;
                }
            }

            return rectangle;
        }

        /// <summary>
        /// Shifts the point by half the net overhang on each axis so the overflow ends up balanced
        /// between opposite edges. Example: left −10 and right 4 sum to −6, so x moves right by 3,
        /// leaving 7 of overhang on each side.
        /// </summary>
        private IPoint adjustToPlotsMarginRectangle(IPoint point, double left, double right, double top, double bottom)
        {
            var x = _Math.abs(left + right);
            // The left > −right test is the same as left + right > 0, meaning the shapes stick out
            // more on the right than on the left.
            if (left > -right)
            {
                point.x -= x * 0.5;
            }
            else
            {
                point.x += x * 0.5;
            }

            var y = _Math.abs(top + bottom);
            if (top > -bottom)
            {
                point.y -= y * 0.5;
            }
            else
            {
                point.y += y * 0.5;
            }

            return point;
        }
    }
}
