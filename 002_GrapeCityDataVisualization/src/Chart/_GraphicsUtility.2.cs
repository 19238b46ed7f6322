/*
 * Geometry helpers for chart drawing: polygon hit-testing, area and centroid, plus builders that
 * turn a rectangle or a ring sector into a sampled outline. Polygons come either as point lists or
 * as parallel x and y lists. Each method is static and independent, so there is no shared state
 * and no call order. The two outline builders return a _Polyline made from separate x and y lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GraphicsUtility
    {
        /// <summary>
        /// Rejects points outside the bounding box first, then uses even-odd ray casting. An empty
        /// polygon returns false.
        /// </summary>
        public static bool _isPointInPolygon(IPoint p, List<IPoint> polygon)
        {
            if (polygon.Count == 0) return false;
            double minX = polygon.@get(0).x,
                maxX = polygon.@get(0).x,
                minY = polygon.@get(0).y,
                maxY = polygon.@get(0).y;

            for (int i = 1; i < polygon.Count; i++)
            {
                IPoint q = polygon.@get(i);
                minX = Math.min(q.x, minX);
                maxX = Math.max(q.x, maxX);
                minY = Math.min(q.y, minY);
                maxY = Math.max(q.y, maxY);
            }

            if (p.x < minX || p.x > maxX || p.y < minY || p.y > maxY)
            {
                return false;
            }

            var inside = false;
            // j trails i by one vertex and starts at the last vertex, so the closing edge from
            // last to first is tested too.
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                // The first test passes only when the edge straddles the horizontal line through
                // p, so its two y values differ and the division is never by zero. For the square
                // (0,0),(2,0),(2,2),(0,2) and p=(1,1), only the edge at x=2 crosses to the right
                // of p, so inside ends true.
                if ((polygon.@get(i).y > p.y != polygon.@get(j).y > p.y) &&
                    (p.x < (polygon.@get(j).x - polygon.@get(i).x) * (p.y - polygon.@get(i).y) / (polygon.@get(j).y - polygon.@get(i).y) + polygon.@get(i).x))
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        /// <summary>
        /// Does the same test as _isPointInPolygon on parallel coordinate lists. There is no empty
        /// check, and ys is read by xs indices, so ys needs at least as many entries as xs.
        /// </summary>
        public static bool IsPointInPolygon2(IPoint p, List<double> xs, List<double> ys)
        {
            double minX = xs.@get(0),
                   maxX = xs.@get(0),
                   minY = ys.@get(0),
                   maxY = ys.@get(0);

            for (int index = 1; index < xs.Count; index++)
            {
                minX = Math.min(xs.@get(index), minX);
                maxX = Math.max(xs.@get(index), maxX);
                minY = Math.min(ys.@get(index), minY);
                maxY = Math.max(ys.@get(index), maxY);
            }

            if (p.x < minX || p.x > maxX || p.y < minY || p.y > maxY)
            {
                return false;
            }

            var inside = false;
            for (int i = 0, j = xs.Count - 1; i < xs.Count; j = i++)
            {
                if ((ys.@get(i) > p.y != ys.@get(j) > p.y) &&
                     (p.x < (xs.@get(j) - xs.@get(i)) * (p.y - ys.@get(i)) / (ys.@get(j) - ys.@get(i)) + xs.@get(i)))
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        /// <summary>
        /// Computes the area of the polygon.
        /// </summary>
        /// <param name="points">An array of vertices</param>
        public static double _polygonArea(List<IPoint> points)
        {
            var area = 0.0;
            for (var i = 0; i < points.Count; i++)
            {
                // Wraps to vertex 0 on the last pass, which closes the polygon.
                var j = (i + 1) % points.Count;
                area += points.@get(i).x * points.@get(j).y;
                area -= points.@get(j).x * points.@get(i).y;
            }
            // The shoelace sum is signed by winding order, and abs drops the sign. For the unit
            // square (0,0),(1,0),(1,1),(0,1), the sum is 2, giving an area of 1.
            area = Math.abs(area) / 2;
            return area;
        }

        /// <summary>
        /// Computes the CenterOfGravity of the polygon.
        /// https://en.wikipedia.org/wiki/Centroid#Of_a_polygon
        /// </summary>
        public static IPoint _getCenterOfGravityPoint(List<IPoint> points)
        {
            double cx = 0.0, cy = 0.0, prod, xi, yi, xiPlusOne, yiPlusOne;
            var area = 0.0;
            // Runs i from 1 to Count, so the pair (i % Count, i - 1) covers each edge once,
            // including the last-to-first edge.
            for (var i = 1; i <= points.Count; i++)
            {
                xi = points.@get(i % points.Count).x;
                yi = points.@get(i % points.Count).y;
                xiPlusOne = points.@get((i - 1) % points.Count).x;
                yiPlusOne = points.@get((i - 1) % points.Count).y;
                // Cross product for the edge between point i-1 and point i; the names xiPlusOne
                // and yiPlusOne hold the earlier point.
                prod = xi * yiPlusOne - xiPlusOne * yi;
                area += prod / 2;
                cx += (xi + xiPlusOne) * prod / 6.0;
                cy += (yi + yiPlusOne) * prod / 6.0;
            }

            // Area keeps its sign, so the sign cancels in this division. A zero area, for example
            // from an empty or collinear list, makes the result NaN or infinite.
            cx = cx / area;
            cy = cy / area;
            return DrawingFactory.buildPoint(cx, cy);
        }

        /// <summary>
        /// Same centroid computation as _getCenterOfGravityPoint, on parallel x and y lists.
        /// </summary>
        public static IPoint CenterOfPolygon(List<double> xs, List<double> ys)
        {
            double cx = 0.0, cy = 0.0, prod, xi, yi, xiPlusOne, yiPlusOne;
            var area = 0.0;
            for (var i = 1; i <= xs.Count; i++)
            {
                xi = xs.@get(i % xs.Count);
                yi = ys.@get(i % ys.Count);
                xiPlusOne = xs.@get((i - 1) % xs.Count);
                yiPlusOne = ys.@get((i - 1) % ys.Count);
                prod = xi * yiPlusOne - xiPlusOne * yi;
                area += prod / 2;
                cx += (xi + xiPlusOne) * prod / 6.0;
                cy += (yi + yiPlusOne) * prod / 6.0;
            }

            cx = cx / area;
            cy = cy / area;
            return DrawingFactory.buildPoint(cx, cy);
        }

        public static IPolyline createPtsFromRect(IRectangle rect, double size)
        {
            List<double> ptsXs = new List<double>();
            List<double> innerPtsYs = new List<double>();
            // Holds interleaved x,y pairs of the four corners, with the first corner repeated to
            // close the loop.
            List<double> innerPtsXs = new List<double>()
            {
                rect.left, rect.top,
                rect.right, rect.top,
                rect.right, rect.bottom,
                rect.left, rect.bottom,
                rect.left, rect.top
            };

            // With 10 values, L is 7, so i takes 0, 2, 4 and 6: one pass per edge, each reading
            // one corner pair and the next.
            int L = innerPtsXs.Count - 3;
            for (int i = 0; i < L; i += 2)
            {
                double v1 = innerPtsXs.@get(i);
                double v3 = innerPtsXs.@get(i + 2);
                double v2 = innerPtsXs.@get(i + 1);
                double v4 = innerPtsXs.@get(i + 3);
                // Samples size/32 points per edge, starting at the edge's first corner. For size
                // 64, j is 0 and 1, so each edge yields points at fractions 0 and 0.5.
                for (double j = 0; j < (size / 32); j = j + 1)
                {
                    ptsXs.push(v1 + (v3 - v1) / (size / 32) * j);
                    innerPtsYs.push(v2 + (v4 - v2) / (size / 32) * j);
                }
            }

            return new _Polyline(ptsXs, innerPtsYs);
        }

        public static IPolyline createPtsFromRadialBar(double startAngle, double endAngle, double radius, double innerRadius, IPoint center, int size)
        {
            List<double> outerPtsXs = new List<double>();
            List<double> outerPtsYs = new List<double>();
            List<double> innerPtsXs = new List<double>();
            List<double> innerPtsYs = new List<double>();

            double L = size - 2;
            // Spreads about (size-2)/2 angle steps over the sweep. For size 42, step is the sweep
            // divided by 20.
            var step = (endAngle - startAngle) / ((L) / 2);
            if (step != 0)
            {
                // If step is too small to change startAngle in double precision, it is scaled by
                // 29 until it does.
                while (startAngle + step == startAngle)
                {
                    step = step * 29;
                }
            }

            double c, s, xo, yo, xi, yi;
            for (var theta = startAngle; theta < endAngle; theta += step)
            {
                c = Math.cos(theta);
                s = Math.sin(theta);
                xo = c * radius + center.x;
                yo = s * radius + center.y;
                xi = c * innerRadius + center.x;
                yi = s * innerRadius + center.y;
                outerPtsYs.push(yo);
                outerPtsXs.push(xo);
                innerPtsYs.push(yi);
                innerPtsXs.push(xi);
            }

            // When the loop added nothing, for example because startAngle is not below endAngle, L
            // copies of the start-angle points keep both arcs non-empty.
            if (outerPtsXs.Count == 0)
            {
                double i = Math.cos(startAngle);
                var sn = Math.sin(startAngle);
                var xE = i * radius + center.x;
                var yE = sn * radius + center.y;
                var xI = i * innerRadius + center.x;
                var yI = sn * innerRadius + center.y;
                for (int j = 0; j < L; j++)
                {
                    outerPtsXs.push(xE);
                    innerPtsYs.push(yI);
                    innerPtsXs.push(xI);
                    outerPtsYs.push(yE);
                }
            }

            // Puts the inner start point in front of the outer arc and the outer end point behind
            // the inner arc. The outer arc plus the reversed inner arc then traces a closed
            // ring-sector outline.
            outerPtsXs.unshift(innerPtsXs.@get(0));
            outerPtsYs.unshift(innerPtsYs.@get(0));
            innerPtsXs.push(outerPtsXs.@get(outerPtsXs.Count - 1));
            innerPtsYs.push(outerPtsYs.@get(outerPtsYs.Count - 1));

            return new _Polyline(outerPtsXs.concat(innerPtsXs.reverse()), outerPtsYs.concat(innerPtsYs.reverse()));
        }
    }
}
