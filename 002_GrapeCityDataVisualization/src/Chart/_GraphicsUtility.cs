/*
 * Static geometry helpers for polygons given either as point lists or as parallel x and y
 * coordinate lists. They cover even-odd point-in-polygon tests with a bounding-box early exit,
 * shoelace area, a signed-area centroid, and builders that turn a rectangle or an annular sector
 * into a closed _Polyline of sampled vertices. The methods share no state and work only on their
 * arguments, and each input form has its own hit test and centroid with the same arithmetic.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    using Math = TypeScript.Math;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public class _GraphicsUtility
    {
        public static bool _isPointInPolygon(IPoint p, List<IPoint> polygon)
        {
            // An empty polygon contains nothing; without this check the bounding-box setup would
            // read a missing first vertex.
            if(polygon.Count == 0)
            {
                return false;
            }

            double minX = polygon.get(0).x, maxX = polygon.get(0).x, minY = polygon.get(0).y, maxY = polygon.get(0).y;
            for (int i = 0; i < polygon.Count; i++)
            {
                var vs = polygon.get(i);
                minX = Math.min(vs.x, minX);
                maxX = Math.max(vs.x, maxX);
                minY = Math.min(vs.y, minY);
                maxY = Math.max(vs.y, maxY);
            }

            if(p.x < minX || p.x > maxX || p.y < minY || p.y > maxY)
            {
                return false;
            }

            var inside = false;
            // j trails i and starts at the last vertex, so every edge, including the closing edge
            // from last to first, is tested once. An edge counts only if it straddles the
            // horizontal line through p, which also guarantees its two y values differ and the
            // division is nonzero. For square (0,0),(2,0),(2,2),(0,2) and p=(1,1), the edge at x=0
            // fails 1<0 and the edge at x=2 passes, so inside toggles once to true.
            for(int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                if((polygon.get(i).y > p.y) != (polygon.get(j).y > p.y) && p.x < (polygon.get(j).x - polygon.get(i).x)*(p.y - polygon.get(i).y)/(polygon.get(j).y - polygon.get(i).y) + polygon.get(i).x)
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        public static bool IsPointInPolygon2(IPoint p, List<double> xs, List<double> ys)
        {
            // xs must be non-empty and ys at least as long as xs, since loop bounds come from xs
            // alone.
            double minX = xs.get(0), maxX = xs.get(0), minY = ys.get(0), maxY = ys.get(0);
            for(int i = 0; i < xs.Count; i++)
            {
                minX = Math.min(xs.get(i), minX);
                maxX = Math.max(xs.get(i), maxX);
                minY = Math.min(ys.get(i), minY);
                maxY = Math.max(ys.get(i), maxY);
            }

            if(p.x < minX || p.x > maxX || p.y < minY || p.y > maxY)
            {
                return false;
            }

            bool inside = false;
            for(int i = 0, j = xs.Count - 1; i < xs.Count; j = i++)
            {
                if((ys.get(i) > p.y) != (ys.get(j) > p.y) && p.x < (xs.get(j) - xs.get(i))*(p.y - ys.get(i))/(ys.get(j) - ys.get(i)) + xs.get(i))
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        public static double _polygonArea(List<IPoint> points)
        {
            double area = 0;
            // Shoelace formula: j wraps to 0 on the last vertex to close the polygon. For square
            // (0,0),(2,0),(2,2),(0,2) the sum is 0+4+4+0=8, giving area 4. An empty list returns
            // 0.
            for(int i = 0; i < points.Count; i++)
            {
                int j = (i+1) % points.Count;
                area += points.get(i).x*points.get(j).y - points.get(j).x*points.get(i).y;
            }

            // Taking the absolute value makes the result independent of clockwise or
            // counter-clockwise vertex order.
            area = Math.abs(area)/2;
            return area;
        }

        public static IPoint _getCenterOfGravityPoint(List<IPoint> points)
        {
            // https://en.wikipedia.org/wiki/Centroid#Centroid_of_polygon
            double area = 0;
            double cx = 0, cy = 0;

            // i runs from 1 to Count with modulo, so the final pair (last, first) closes the
            // polygon.
            for(int i = 1; i <= points.Count; i++)
            {
                double x1 = points.get(i%points.Count).x;
                double y0 = points.get((i-1)%points.Count).y;
                double x0 = points.get((i-1)%points.Count).x;
                double y1 = points.get(i%points.Count).y;

                // a is half the cross product, the signed area of the triangle formed with the
                // origin. Adding (x0+x1)*a/3 equals the usual (x0+x1)*cross/6 term.
                double a = (x0*y1 - x1*y0)/2;
                area += a;
                cx += (x0 + x1)*a/3;
                cy += (y0 + y1)*a/3;
            }

            // Dividing by the signed area cancels orientation. A zero-area or empty polygon
            // divides by zero and yields NaN or infinity.
            cx /= area;
            cy /= area;

            return DrawingFactory.buildPoint(cx, cy);
        }

        public static IPoint CenterOfPolygon(List<double> xs, List<double> ys)
        {
            double area = 0;
            double cx = 0, cy = 0;

            for(int i = 1; i <= xs.Count; i++)
            {
                double x1 = xs.get(i%xs.Count);
                double y0 = ys.get((i-1)%ys.Count);
                double x0 = xs.get((i-1)%xs.Count);
                double y1 = ys.get(i%ys.Count);

                double a = (x0*y1 - x1*y0)/2;
                area += a;
                cx += (x0 + x1)*a/3;
                cy += (y0 + y1)*a/3;
            }

            cx /= area;
            cy /= area;

            return DrawingFactory.buildPoint(cx, cy);
        }

        public static IPolyline createPtsFromRect(IRectangle rect, double size)
        {
            var xs = new List<double>();
            var ys = new List<double>();;
            // Corner coordinates as flat x,y pairs, repeating the first corner so the four edges
            // are pairs 0-2, 2-4, 4-6 and 6-8.
            var pts = new List<double>() { rect.left, rect.top, rect.right, rect.top, rect.right, rect.bottom, rect.left, rect.bottom, rect.left, rect.top };
            var length = pts.Count - 2;
            
            for(var i = 0; i < length; i += 2)
            {
                var left = pts.get(i);
                var left1 = pts.get(i+1);
                var right = pts.get(i + 2);
                var right1 = pts.get(i+3);
                // Each edge gets samples at fractions j/(size/3), including its start but not its
                // end. For size 12 that is 0, 1/4, 1/2 and 3/4, so 16 points in all.
                for(var j = 0.0; j < size/3; j+= 1.0)
                {
                    xs.push(left + (right - left) / (size / 3.0) * j);
                    ys.push(left1 + (right1 - left1) / (size / 3.0) * j);
                }
            }

            return new _Polyline(xs, ys);
        }

        public static IPolyline createPtsFromRadialBar(double startAngle, double endAngle, double radius, double innerRadius, IPoint center, int size)
        { 
            var x = new List<double>();
            var y = new List<double>();
            var innerX = new List<double>();
            var innerY = new List<double>();

            var range = size - 2;
            // With size 10, range is 8 and the step is a quarter of the span, giving four samples
            // per arc when the steps add up exactly.
            var deltaAngle = (endAngle - startAngle) / (range / 2.0);
            if(deltaAngle != 0.0)
            {
                // When the step is too small to change startAngle in floating point, the loop
                // below could never advance, so the step is enlarged until it does.
                while(startAngle + deltaAngle == startAngle)
                {
                    deltaAngle *= 50;
                }
            }

            for(var i = startAngle; i < endAngle; i += deltaAngle)
            {
                var cosX = Math.cos(i);
                var sinX = Math.sin(i);
                var nX = cosX*radius + center.x;
                var nY = sinX*radius + center.y;
                var nXInner = cosX*innerRadius + center.x;
                var nYInner = sinX*innerRadius + center.y;
                x.push(nX);
                y.push(nY);
                innerX.push(nXInner);
                innerY.push(nYInner);
            }

            // An empty or reversed angle range produces no samples, so range copies of the
            // start-angle point are used instead.
            if(x.Count == 0)
            {
                var cosX = Math.cos(startAngle);
                var sinX = Math.sin(startAngle);
                var nX = cosX*radius + center.x;
                var nY = sinX*radius + center.y;
                var nXInner = cosX*innerRadius + center.x;
                var nYInner = sinX*innerRadius + center.y;
                
                for (var i = 0; i < range; i++)
                {
                    x.push(nX);
                    y.push(nY);
                    innerX.push(nXInner);
                    innerY.push(nYInner);
                }
            }

            // The result runs from the first inner point along the outer arc, then back along the
            // inner arc to its first point, closing the ring.
            x.unshift(innerX.get(0));
            y.unshift(innerY.get(0));
            innerX.push(x.get(x.Count - 1));
            innerY.push(y.get(y.Count - 1));

            return new _Polyline(x.concat(innerX.reverse()), y.concat(innerY.reverse()));
        }
    }
}
