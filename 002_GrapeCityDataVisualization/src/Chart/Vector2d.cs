/*
 * Immutable 2D vector whose operations each return a new Vector2d or a scalar, and which converts
 * to and from IPoint positions.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class Vector2d
	{
		private readonly double _x;
		private readonly double _y;
		public double x => _x;
		public double y => _y;
		public Vector2d(double x, double y)
		{
			_x = x;
			_y = y;
		}

		public double moudule()
		{
			return TypeScript.Math.sqrt(this.x * this.x + this.y * this.y);
		}

		public Vector2d reverse()
		{
			return new Vector2d(-this.x, -this.y);
		}

		public double dot(Vector2d v)
		{
			return this.x * v.x + this.y * v.y;
		}

		public double cross(Vector2d v)
		{
			// Scalar z of the 3D cross product: zero when the vectors are parallel, and its sign
			// tells which side of this vector v lies on.
			return this.x * v.y - this.y * v.x;
		}

		public Vector2d scalar(double n)
		{
			return new Vector2d(this.x * n, this.y * n);
		}

		public Vector2d normal()
		{
			var x = this.moudule();
			// A zero-length vector gives NaN components, since 0/0 in double arithmetic is NaN.
			return new Vector2d(this.x / x, this.y / x);
		}

		public Vector2d substract(Vector2d v)
		{
			return new Vector2d(this.x - v.x, this.y - v.y);
		}

		public static Vector2d pointSub(IPoint a, IPoint b)
		{
			// Points from a to b: a=(1,2), b=(4,6) gives (3,4), whose moudule is 5.
			return new Vector2d(b.x - a.x, b.y - a.y);
		}

		public static Vector2d horizon()
		{
			return new Vector2d(1, 0);
		}

		public IPoint point() => new _Point(this.x, this.y);
	}
}
