/*
 * A mutable 2D vector with the arithmetic the chart geometry needs: length, scaling, negation, dot
 * and cross products, perpendiculars, the angle between two vectors and projection-based picks
 * from a point list. IPoint values convert to and from vectors through point, pointSub and
 * endPoint. scalar and reverse build new vectors, while subtract writes into a caller-supplied
 * result when one is given.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class Vector
    {
        double _x;
        public double x
        {
            get
            {
                return _x;
            }

            set
            {
                _x = value;
            }
        }
        public double y
        {
            get
            {
                return _y;
            }

            set
            {
                _y = value;
            }
        }

        double _y;
        public Vector(double x = 0d, double y = 0d)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Multiplies by to over the current length, so (3,4) with to=2 uses the factor 2/5 and
        /// gives (1.2,1.6). A zero vector divides by zero and gives non-finite components.
        /// </summary>
        public Vector standard(double to = 1)
        {
            return scalar(to / moudule());
        }


        public double moudule()
        {
            return GrapeCity.DataVisualization.TypeScript.Math.sqrt(x * x + y * y);
        }

        public double mouduleSquare()
        {
            return x * x + y * y;
        }

        /// <summary>
        /// result is overwritten and returned. It may be a itself, because each component of a is
        /// read before that component of result is written.
        /// </summary>
        public static Vector subtract(Vector a,Vector b,Vector result=null)
        {
            result = result ?? new Vector(0,0);
            result.y = a.y - b.y;
            result.x = a.x - b.x;
            return result;
        }

        public Vector scalar(double n)
        {
            return new Vector(x * n, y * n);
        }

        public Vector reverse()
        {
            return new Vector(-x, -y);
        }

        public IPoint point()
        {
            return new _Point(x, y);
        }

        public double dot(Vector v)
        {
            return x * v.x + y * v.y;
        }

        public double cross(Vector v)
        {
            return x * v.y - y * v.x;
        }

        /// <summary>
        /// direction is rescaled to length distance before being added to start, so only its
        /// heading matters, not its own length.
        /// </summary>
        public static IPoint endPoint(IPoint start,Vector direction,double distance)
        {
            var vector = direction.scalar(distance / direction.moudule());
            return new _Point(vector.x + start.x, vector.y + start.y);
        }

        /// <summary>
        /// Returns b minus a, the vector pointing from a to b; the operand order is the reverse of
        /// subtract.
        /// </summary>
        public static Vector pointSub(IPoint a, IPoint b)
        {
            return new Vector(b.x - a.x, b.y - a.y);
        }

        /// <summary>
        /// Same b minus a order as pointSub, taking vectors instead of points.
        /// </summary>
        public static Vector pointSubByVector(Vector a ,Vector b)
        {
            return new Vector(b.x - a.x,b.y-a.y);
        }

        /// <summary>
        /// Fixes one component so that the dot product with dir is zero: (1,0) for a vertical dir,
        /// otherwise y=1 and x=-dir.y/dir.x. The cross product then picks the side. For dir (2,1)
        /// this gives (-0.5,1) with cross 2.5, which is kept unless isLeftHand is set, in which
        /// case it flips to (0.5,-1). The result is not unit length, and a dir whose components are
        /// each zero or NaN gives (0,0).
        /// </summary>
        public static Vector getPerp(Vector dir,bool isLeftHand=false)
        {
            var result = new Vector(0,0);

            if(dir.x!=0&&!Functions.isNaN(dir.x)|| dir.y!=0&&!Functions.isNaN(dir.y))
            {
                if (dir.x == 0)
                {
                    result.x = 1;
                    result.y = 0;
                }
                else 
                {
                    result.y = 1;
                    result.x = -dir.y / dir.x;
                }

                double cross= dir.cross(result);
                if(cross>0&&isLeftHand||cross<0&& !isLeftHand)
                    result = result.reverse();
            }
            return result;
        }

        public static Vector horizon()
        {
            return new Vector(1,0);
        }

        public static Vector vertical()
        {
            return new Vector(0,1);
        }
        /// <summary>
        /// Takes acos of the normalized dot product, snapping cosines within 1e-6 of 1 or -1 to 0
        /// and PI. A positive a.cross(b) replaces the angle with _Utility._PI2 minus it. For
        /// a=(1,0) and b=(1,-1), the cosine is about 0.7071 and the cross is -1, so PI/4 is
        /// returned. A zero-length a or b gives 0.
        /// </summary>
        public static double angle(Vector a,Vector b)
        {
            double n=default; var d = a.moudule();
            double x;
            if (d == 0) return 0;

            var c = b.moudule();
            if (c != 0)
            {
                x = a.dot(b) / d / c;
                if (GrapeCity.DataVisualization.TypeScript.Math.abs(x - 1) < 0.000001)
                    return 0;
                if (GrapeCity.DataVisualization.TypeScript.Math.abs(x + 1) < 0.000001)
                {
                    return GrapeCity.DataVisualization.TypeScript.Math.PI;
                }

                n = GrapeCity.DataVisualization.TypeScript.Math.acos(x);
                if (a.cross(b) > 0)
                    n = _Utility._PI2 - n;
            }

            return n;
        }

        /// <summary>
        /// Keeps a copy of the point with the largest dot product with dir, and the earlier point
        /// wins ties. With dir (1,0), the points (3,5) and (7,-2) project to 3 and 7, so (7,-2) is
        /// returned. An empty list gives (0,0).
        /// </summary>
        public static Vector farthestPoint(List<IPoint> points,Vector dir)
        {
            double num = default;
            double num2 = double.MinValue;
            Vector result = new Vector(0,0);
            foreach(var item in points)
            {
                num = dir.dot(new Vector(item.x, item.y));
                if (num > num2)
                {
                    result.x = item.x;
                    result.y = item.y;
                    num2 = num;
                }
            }
            return result;
        }

        /// <summary>
        /// Same scan but keeping the smallest projection, so the example above gives (3,5).
        /// </summary>
        public static Vector nearestPoint(List<IPoint> points, Vector dir)
        {
            double num = default;
            double num2 = double.MaxValue;
            Vector result = new Vector(0, 0);
            foreach (var item in points)
            {
                num = dir.dot(new Vector(item.x, item.y));
                if (num < num2)
                {
                    result.x = item.x;
                    result.y = item.y;
                    num2 = num;
                }
            }
            return result;
        }

    }

}
