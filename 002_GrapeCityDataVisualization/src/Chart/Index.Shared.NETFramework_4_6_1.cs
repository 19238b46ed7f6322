/*
 * Fits a sunburst chart into a plot rectangle by searching for the largest outer radius whose
 * drawn segments stay inside it. `_layout` takes a first radius bound from a probe shape of radius
 * 15, then `_fixedAngle` runs a binary search. Each try runs `_layoutWithLinear`, which has
 * `_SunburstLayout.covert` write geometry into the point views. `_createRects` then reads that
 * geometry back and `_ellipse` turns it into bounding boxes, which are joined into one box. The
 * chosen radius and a shifted center are passed to `covert` one last time, so the point views keep
 * the final geometry. `SunburstRing` only holds one ring's geometry.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System;
using Math = System.Math;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Geometry of one ring: angle span, radii, center and its points; the outer radius is fixed once
/// set.
/// </summary>
internal class SunburstRing
{
    private readonly double _outerRadius;

    public double InnerRadius { get; set; }

    public double SweepAngle { get; set; }

    public double StartAngle { get; set; }

    public List<IHierarchicalPointView> Points { get; set; }

    public double TotalValue { get; set; }

    public double CenterX { get; set; }

    public double CenterY { get; set; }

    public double Offset { get; set; }

    public SunburstRing(List<IHierarchicalPointView> points, double centerX, double centerY, double innerRadius, double outerRadius, double startAngle, double sweepAngle, double offset, double totalValue)
    {
        // Only points whose `_isVisible()` is true are kept, so hidden points take no share of the
        // ring.
        this.Points = GrapeCity.DataVisualization.TypeScript.ArrayExtension.filter(points, p => p._isVisible());
        this.TotalValue = totalValue;
        this.CenterX = centerX;
        this._outerRadius = outerRadius;
        this.Offset = offset;
        this.CenterY = centerY;
        this.SweepAngle = sweepAngle;
        this.InnerRadius = innerRadius;
        this.StartAngle = startAngle;
    }

    /// <summary>
    /// Radial depth of the ring: the fixed outer radius minus the current inner radius.
    /// </summary>
    public double Thickness
    {
        get
        {
            return this._outerRadius - this.InnerRadius;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _DefaultSunburstPlotViewLayout : ISunburstPlotViewLayout
    {
        /// <summary>
        /// Bounding box of an annular sector, found by sampling the outer arc (radius r) and inner
        /// arc (absolute innerRadius) at the same angles.
        /// </summary>
        private IRectangle _ellipse(IPoint center, double r, double startAngle, double sweepAngle, double innerRadius)
        {
            List<IPoint> points = new List<IPoint>();
            var endAngle = _Utility._toFixed(startAngle + sweepAngle, 5, true);
            var angleList = new List<double>();
            // Samples every PI/10 rad after rounding to 5 places; e.g. start 0 and sweep PI/2 give
            // 0, 0.31416, … 1.41372, then the end 1.5708 is added below.
            for (var angle = startAngle; angle < endAngle; angle += Math.PI / 10)
            {
                angleList.Add(_Utility._toFixed(angle, 5, true));
            }
            // The end angle is always added, so the sector's closing edge counts even when the
            // step skips past it.
            angleList.Add(endAngle);
            foreach (var ang in angleList)
            {
                var cosA = Math.Cos(ang);
                var sinA = Math.Sin(ang);
                var p = center.clone();
                p.x += r * cosA;
                p.y += r * sinA;
                points.Add(p);
                var p2 = center.clone();
                p2.x += innerRadius * cosA;
                p2.y += innerRadius * sinA;
                points.Add(p2);
            }
            // NaN marks "no point seen yet", so the first point sets all four edges.
            var left = double.NaN;
            var top = double.NaN;
            var right = double.NaN;
            var bottom = double.NaN;
            foreach (var p in points)
            {
                left = double.IsNaN(left) ? p.x : Math.Min(p.x, left);
                right = double.IsNaN(right) ? p.x : Math.Max(p.x, right);
                top = double.IsNaN(top) ? p.y : Math.Min(p.y, top);
                bottom = double.IsNaN(bottom) ? p.y : Math.Max(p.y, bottom);
            }

            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Walks the tree depth first and adds a box for each visible segment; a hidden child's
        /// whole subtree is skipped.
        /// </summary>
        private void _createRects(IHierarchicalPointView rootPointView, List<IRectangle> rects)
        {
            if (rootPointView == null)
            {
                return;
            }
            foreach (var child in rootPointView._children)
            {
                if ((child as ISunburstPointView)._isVisible())
                {
                    var sunCat = child as ISunburstPointView;
                    IRectangle rect = _ellipse(sunCat._getCenter(), sunCat._getRadius(), sunCat._getStartAngle(), sunCat._getSweepAngle(), sunCat._getInnerRadius());

                    rects.Add(rect);
                    _createRects(child, rects);
                }
            }
        }

        /// <summary>
        /// innerRadius here is a fraction of r. It lays out the tree at radius r, then returns the
        /// union of all segment boxes, or a copy of the plot rectangle if no segment is visible.
        /// </summary>
        private IRectangle _layoutWithLinear(IRender render, IRectangle rectangle, IRenderContext context, IPoint center, double r, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset)
        {
            IRectangle rect = null;
            var sunburstPlotViewLayout = new _SunburstLayout();
            sunburstPlotViewLayout.covert(rootPointView, center.x, center.y, startAngle, sweep, innerRadius * r, r, offset, render);

            var rects = new List<IRectangle>();
            _createRects(rootPointView, rects);
            foreach (var rectTemp in rects)
            {
                if (rect != null)
                {
                    rect = _RectangleUtility._unionOfRectangles(rect, rectTemp.clone());
                    continue;
                }

                rect = rectTemp.clone();
            }
            if (rect == null)
            {
                rect = rectangle.clone();
            }

            return rect;
        }

        /// <summary>
        /// Binary search for the radius between r and a, moving the bounds by 0.5. It returns the
        /// last midpoint tried and its union box.
        /// </summary>
        private List<object> _fixedAngle(IRender render, IRectangle rectangle, IRenderContext context, IPoint center, double r, double a, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset)
        {
            IRectangle rect = null;
            var a0 = r;
            var a1 = r;
            var a2 = a;

            while (a1 <= a2)
            {
                // Example: r = 0 and a = 100 try 50 first; if it fits with room in both
                // directions, the next try is (100 − 50.5)/2 + 50.5 = 75.25.
                a0 = (a2 - a1) / 2 + a1;
                rect = this._layoutWithLinear(render, rectangle, context, center, a0, rootPointView, startAngle, sweep, innerRadius, offset);

                if (rect.width > rectangle.width)
                {
                    a2 = a0 - 0.5;
                    continue;
                }
                if (rect.height > rectangle.height)
                {
                    a2 = a0 - 0.5;
                    continue;
                }
                // Growing is tried only when both width and height are strictly smaller; a box
                // that fits with one side exactly equal ends the search.
                if (rect.width < rectangle.width && rect.height < rectangle.height)
                {
                    a1 = a0 + 0.5;
                    continue;
                }
                break;
            }

            return new List<object>() { a0, rect };
        }

        /// <summary>
        /// Called with the left, right, top and bottom edge gaps. It moves the center a quarter of
        /// the way against the net gap in each axis, and it changes c in place.
        /// </summary>
        private IPoint _adjustCenter(IPoint c, double t, double r, double b, double l)
        {
            var x0 = Math.Abs(t + r);
            if (t > -r)
            {
                // Example: left gap 10 and right gap 10 give x0 = 20, so c.x moves 5 to the left.
                c.x -= x0 * 0.25;
            }
            else
            {
                c.x += x0 * 0.25;
            }
            var y0 = Math.Abs(b + l);
            if (b > -l)
            {
                c.y -= y0 * 0.25;
            }
            else
            {
                c.y += y0 * 0.25;
            }

            return c;
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset)
        {
            IRectangle rect;
            var center = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2, rectangle.top + rectangle.height / 2);
            var innerR = 0.0;
            var outerR = 15.0;
            var startRect = rectangle.clone();
            // A probe at radius 15 measures the sector's shape, with the inner radius scaled by
            // the same fraction.
            var minR = _ellipse(center, outerR, startAngle, sweep, innerRadius * outerR);
            // Scales the probe to the rectangle. Example: a 400×300 area and a 30×30 probe give
            // min(13.33, 10) × 15 = 150 as the upper search bound.
            var min = Math.Min(startRect.width / minR.width, startRect.height / minR.height) * outerR;
            var _list = this._fixedAngle(render, startRect, context, center, innerR, min, rootPointView, startAngle, sweep, innerRadius, offset);
            var inc = (double)_list[0];
            rect = (IRectangle)_list[1];
            // rect stays null when min is below 0 or NaN, because the search loop then never runs
            // and inc stays 0.
            if (rect != null)
            {
                // Sets the center to its distance from the box's top-left corner, which moves the
                // drawn shape's box to start at the origin.
                center = DrawingFactory.buildPoint(center.x - rect.left, center.y - rect.top);

                var rect2 = this._layoutWithLinear(render, startRect, context, center, inc, rootPointView, startAngle, sweep, innerRadius, offset);
                if (rect2 != null)
                {
                    // Each gap is an edge of the new box minus the same edge of the plot
                    // rectangle.
                    var left = rect2.left - startRect.left;
                    var top = rect2.top - startRect.top;
                    var bottom = rect2.bottom - startRect.bottom;
                    var right = rect2.right - startRect.right;
                    center = this._adjustCenter(center, left, right, top, bottom);
                }
            }

            // Final pass: lays out the tree with the chosen radius and center, so the point views
            // keep this geometry.
            var sunburstPlotViewLayout = new _SunburstLayout();
            sunburstPlotViewLayout.covert(rootPointView, center.x, center.y, startAngle, sweep, innerRadius * inc, inc, offset, render);
        }
    }
}
