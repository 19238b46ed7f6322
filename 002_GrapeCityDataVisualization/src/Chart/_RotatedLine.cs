/*
 * Holds a line segment through a centre point at a given angle, reaching leftwidth on one side and
 * rightwidth on the other. The constructor computes both endpoints once. Changing angle or the
 * points afterwards does not recompute anything, and the centre cannot change.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 一条斜线
	/// </summary>
	public class _RotatedLine
	{
		IPoint _startPoint;
		public IPoint startPoint
		{
			get
			{
				return _startPoint;
			}
			set
			{
				_startPoint = value;
			}
		}
		IPoint _endPoint;
		public IPoint endPoint
		{
			get
			{
				return _endPoint;
			}
			set
			{
				_endPoint = value;
			}
		}
		double _angle;
		public double angle
		{
			get
			{
				return _angle;
			}
			set
			{
				_angle = value;
			}
		}
		/// <summary>
		/// 线路
		/// </summary>
		public _RotatedLine(double cx, double cy, double leftwidth, double rightwidth, double angle)
		{
			_cx = cx;
			startPoint = DrawingFactory.buildPoint(0, 0);
			endPoint = DrawingFactory.buildPoint(0, 0);
			this.angle = angle;
			// The start goes by -sin·leftwidth in x and +cos·leftwidth in y, and the end goes the
			// opposite way. With angle 0 both points share cx, the start at cy+leftwidth and the
			// end at cy-rightwidth.
			startPoint.x = cx - Math.sin(this.angle) * leftwidth;
			endPoint.x = cx + Math.sin(this.angle) * rightwidth;
			startPoint.y = cy + Math.cos(this.angle) * leftwidth;
			endPoint.y = cy - Math.cos(this.angle) * rightwidth;
			_cy = cy;
		}
		readonly double _cx;
		public double cx
		{
			get
			{
				return _cx;
			}
		}
		readonly double _cy;
		public double cy
		{
			get
			{
				return _cy;
			}
		}
	}
}
