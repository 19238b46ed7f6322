/*
 * Builds the drawn path for a step line plotted around a polar center: between each pair of
 * consecutive input points it inserts one or two corner points, so the path moves along a constant
 * angle or a constant radius instead of straight across. The constructor stores the center and
 * then runs calculateSteps, which reads the inherited origin coordinate lists, the swap flag and
 * the type, and picks one of four corner layouts. Each pair of points becomes one segment list
 * pushed to _segmentXs and _segmentYs. The same points, minus each repeated joint, are appended to
 * _finalXs and _finalYs. Small helpers convert between center-relative x/y and radius/angle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _RadialStepLine : _StepLine
	{
	
		/// <summary>
		/// Center of the polar system; every radius and angle below is measured from this point, in
		/// the same coordinate space as the origin lists.
		/// </summary>
		private readonly double _radialCenterX;
	
		private readonly double _radialCenterY;
	
		/// <summary>
		/// The center is assigned before calculateSteps runs because every corner point is computed
		/// relative to it, so all step points exist once construction returns.
		/// </summary>
		public  _RadialStepLine(List<double> originXs, List<double> originYs, string type, bool swapAxes, double radialCenterX, double radialCenterY) : base(originXs, originYs, type, swapAxes)
		{
			this._radialCenterX = radialCenterX;
			this._radialCenterY = radialCenterY;
			this.calculateSteps();

		}

		protected override void _init()
		{
		}

		private void calculateSteps()
		{
			
			double r, l, startAngle, endAngle;
			// Points are paired only by indices present in both lists, so extra values in the
			// longer list are ignored.
			var length = Math.min(this._originXs.Count, this._originYs.Count);
			// With zero or one point there is nothing to step between. The inputs become a single
			// segment, and the final lists are assigned the origin lists themselves rather than
			// new lists.
			if (length < 2)
			{
				this._segmentXs.push(this._originXs);
				this._segmentYs.push(this._originYs);
				this._finalXs = this._originXs;
				this._finalYs = this._originYs;
				return;
			}
			else if (((this._swapAxes && this._type == dt.j("", 60750)) || (!this._swapAxes && this._type == dt.j("", 62511))))
			{
				for (int i = 0; i < length - 1; i += 1)
				{
					r = this.calculateDistance(this._originXs[i + 1], this._originYs[i + 1], this._radialCenterX, this._radialCenterY);
					startAngle = this.mod(this.calcRadian(this._originXs[i], this._originYs[i], this._radialCenterX, this._radialCenterY), Math.PI);
					endAngle = this.calcRadianX(r, startAngle, this._radialCenterX, this._radialCenterY);
					l = this.calcRadianY(r, startAngle, this._radialCenterX, this._radialCenterY);

					var _finalXs = new List<double>();
					var _finalYs = new List<double>();
					_finalXs.push(this._originXs[i]);
					_finalXs.push(endAngle);
					_finalXs.push(this._originXs[i + 1]);
					_finalYs.push(this._originYs[i]);
					_finalYs.push(l);
					_finalYs.push(this._originYs[i + 1]);
					this._segmentXs.push(_finalXs);
					this._segmentYs.push(_finalYs);
					// Segment i starts where segment i-1 ended, so after the first segment the
					// leading point is dropped to avoid a duplicate joint. For three points the
					// final lists get 3 + 2 = 5 points.
					if (i == 0)
					{
						this._finalXs.push(_finalXs.toArray());
						this._finalYs.push(_finalYs.toArray());
					}
					else
					{
						this._finalXs.push(_finalXs.slice(1).toArray());
						this._finalYs.push(_finalYs.slice(1).toArray());
					}
				}
			}
			else if (((this._swapAxes && this._type == dt.j("", 62511)) || (!this._swapAxes && this._type == dt.j("", 60750))))
			{
				for (int i = 0; i < length - 1; i += 1)
				{
					r = this.calculateDistance(this._originXs[i], this._originYs[i], this._radialCenterX, this._radialCenterY);
					startAngle = this.mod(this.calcRadian(this._originXs[i + 1], this._originYs[i + 1], this._radialCenterX, this._radialCenterY), Math.PI);
					endAngle = this.calcRadianX(r, startAngle, this._radialCenterX, this._radialCenterY);
					l = this.calcRadianY(r, startAngle, this._radialCenterX, this._radialCenterY);

					var _finalXs = new List<double>();
					var _finalYs = new List<double>();
					_finalXs.push(this._originXs[i]);
					_finalXs.push(endAngle);
					_finalXs.push(this._originXs[i + 1]);
					_finalYs.push(this._originYs[i]);
					_finalYs.push(l);
					_finalYs.push(this._originYs[i + 1]);
					this._segmentXs.push(_finalXs);
					this._segmentYs.push(_finalYs);
					if (i == 0)
					{
						this._finalXs.push(_finalXs.toArray());
						this._finalYs.push(_finalYs.toArray());
					}
					else
					{
						this._finalXs.push(_finalXs.slice(1).toArray());
						this._finalYs.push(_finalYs.slice(1).toArray());
					}
				}
			}
			else if (this._swapAxes && this._type == dt.j("", 63098))
			{
				for (int i = 0; i < length - 1; i += 1)
				{
					double startRadius = this.calculateDistance(this._originXs[i], this._originYs[i], this._radialCenterX, this._radialCenterY);
					double startRadian = this.mod(this.calcRadian(this._originXs[i], this._originYs[i], this._radialCenterX, this._radialCenterY), Math.PI);
					double endRadius = this.calculateDistance(this._originXs[i + 1], this._originYs[i + 1], this._radialCenterX, this._radialCenterY);
					double endRadian = this.mod(this.calcRadian(this._originXs[i + 1], this._originYs[i + 1], this._radialCenterX, this._radialCenterY), Math.PI);
					// Here mod maps the angle difference into [0, 2π), so the midpoint is taken in
					// the increasing-angle direction. In degrees, start 350 and end 10 give a
					// difference of -340, mapped to 20, so the middle is 360 and not 180.
					double middleRadian = startRadian + this.mod(endRadian - startRadian, Math.PI) / 2;
					double firstX = this.calcRadianX(startRadius, middleRadian, this._radialCenterX, this._radialCenterY);
					double firstY = this.calcRadianY(startRadius, middleRadian, this._radialCenterX, this._radialCenterY);
					double secondX = this.calcRadianX(endRadius, middleRadian, this._radialCenterX, this._radialCenterY);
					double secondY = this.calcRadianY(endRadius, middleRadian, this._radialCenterX, this._radialCenterY);
					List<double> _finalXs = new List<double>();
					List<double> _finalYs = new List<double>();
					_finalXs.push(this._originXs[i]);
					_finalXs.push(firstX);
					_finalXs.push(secondX);
					_finalXs.push(this._originXs[i + 1]);
					_finalYs.push(this._originYs[i]);
					_finalYs.push(firstY);
					_finalYs.push(secondY);
					_finalYs.push(this._originYs[i + 1]);
					this._segmentXs.push(_finalXs);
					this._segmentYs.push(_finalYs);
					if (i == 0)
					{
						this._finalXs.push(_finalXs.toArray());
						this._finalYs.push(_finalYs.toArray());
					}
					else
					{
						this._finalXs.push(_finalXs.slice(1).toArray());
						this._finalYs.push(_finalYs.slice(1).toArray());
					}
				}
			}
			else if (!this._swapAxes && this._type == dt.j("", 63098))
			{
				for (int i = 0; i < length - 1; i += 1)
				{
					double startRadius = this.calculateDistance(this._originXs[i], this._originYs[i], this._radialCenterX, this._radialCenterY);
					double startRadian = this.mod(this.calcRadian(this._originXs[i], this._originYs[i], this._radialCenterX, this._radialCenterY), Math.PI);
					double endRadius = this.calculateDistance(this._originXs[i + 1], this._originYs[i + 1], this._radialCenterX, this._radialCenterY);
					double endRadian = this.mod(this.calcRadian(this._originXs[i + 1], this._originYs[i + 1], this._radialCenterX, this._radialCenterY), Math.PI);
					// This is the average of both radii; radii 2 and 6 give 4.
					double middleRadius = startRadius + (endRadius - startRadius) / 2;
					double firstX = this.calcRadianX(middleRadius, startRadian, this._radialCenterX, this._radialCenterY);
					double firstY = this.calcRadianY(middleRadius, startRadian, this._radialCenterX, this._radialCenterY);
					double secondX = this.calcRadianX(middleRadius, endRadian, this._radialCenterX, this._radialCenterY);
					double secondY = this.calcRadianY(middleRadius, endRadian, this._radialCenterX, this._radialCenterY);
					List<double> _finalXs = new List<double>();
					List<double> _finalYs = new List<double>();
					_finalXs.push(this._originXs[i]);
					_finalXs.push(firstX);
					_finalXs.push(secondX);
					_finalXs.push(this._originXs[i + 1]);
					_finalYs.push(this._originYs[i]);
					_finalYs.push(firstY);
					_finalYs.push(secondY);
					_finalYs.push(this._originYs[i + 1]);
					this._segmentXs.push(_finalXs);
					this._segmentYs.push(_finalYs);
					if (i == 0)
					{
						this._finalXs.push(_finalXs.toArray());
						this._finalYs.push(_finalYs.toArray());
					}
					else
					{
						this._finalXs.push(_finalXs.slice(1).toArray());
						this._finalYs.push(_finalYs.slice(1).toArray());
					}
				}
			}
		}

		/// <summary>
		/// Returns the Euclidean distance from (a, b) to (c, d), used as a point's radius around
		/// the center.
		/// </summary>
		private double calculateDistance(double a, double b, double c, double d)
		{
			return Math.sqrt(Math.pow(a - c, 2) + Math.pow(b - d, 2));
		}

		/// <summary>
		/// Returns the angle of (a, b) around (c, d). atan alone covers only half a turn, so π is
		/// added left of center and 2π below-right. For example, offset (-1, -1) gives π/4 + π =
		/// 5π/4, and (1, -1) gives 7π/4. The center itself returns 0 instead of dividing 0 by 0,
		/// and callers pass each result through mod.
		/// </summary>
		private double calcRadian(double a, double b, double c, double d)
		{
			double y = b - d;
			double x = a - c;
			if (x == 0 && y == 0)
			{
				return 0;
			}
			double radian = Math.atan(y / x);
			if (x < 0)
			{
				radian += Math.PI;
			}
			else if (x > 0 && y < 0)
			{
				radian += Math.PI * 2;
			}
			return radian;
		}

		/// <summary>
		/// Converts radius a and angle b back to an x coordinate around center x c.
		/// </summary>
		private double calcRadianX(double a, double b, double c, double d)
		{
			return c + a * Math.cos(b);
		}

		/// <summary>
		/// Same for y, using center y d plus a·sin b, so angles grow from the positive x direction
		/// toward positive y.
		/// </summary>
		private double calcRadianY(double a, double b, double c, double d)
		{
			return d + a * (Math.sin(b));
		}

		/// <summary>
		/// Wraps angle a into the window [b - π, b + π). Every caller passes b = π, giving [0, 2π).
		/// For example, a = -π/2 gives floor(-0.25) = -1, so the result is -π/2 + 2π = 3π/2.
		/// </summary>
		private double mod(double a, double b)
		{
			var c = 2 * Math.PI;
			return a - c * Math.floor((a + Math.PI - b) / c);
		}
	}
}
