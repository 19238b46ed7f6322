/*
 * Stores a rectangle (left, top, width, height) and two optional anchor points on top of the base
 * matrix transform, so chart elements can reset, copy, animate and compare that state. init clears
 * it, while assign and clone copy it with fresh anchor-point objects. lerp blends two such states
 * by t for animation. equalsWith matches the rectangle and anchors exactly before handing the rest
 * to the base comparison.
 */
using MTUtil = GrapeCity.DataVisualization.Chart.Utils;
namespace GrapeCity.DataVisualization.Chart
{
	public class _AnchoredTransformInfo : _MatrixTransformInfo, IAnchoredTransformInfo
	{
		private double  left; //对应ITransformInfo中的X坐标
		private double top;  //对应ITransformInfo中的Y坐标
		private double width;
		private double height;
		private IPoint connectionPoint;
		private IPoint junctionPoint;
		public _AnchoredTransformInfo()
		{
			this.connectionPoint = null;
			this.junctionPoint = null;
		}

		/// <summary>
		/// Moves only the connection point in place. The junction point and the rectangle stay
		/// where they are, and when no connection point is set the call does nothing.
		/// </summary>
		public void translate(double dx, double dy)
		{
			if (this.connectionPoint != null)
			{
				this.connectionPoint.x += dx;
				this.connectionPoint.y += dy;
			}
		}

		#region ITransformInfo接口方法实现
		public override void init()
		{
			// The base state is reset first, then the rectangle is zeroed and both anchors are
			// dropped, so a reused object carries nothing over.
			base.init();
			this.width = 0;
			this.height = 0;
			left = 0;
			top = 0;
			this.junctionPoint = null;
			this.connectionPoint = null;
		}

		/// <summary>
		/// info must implement IAnchoredTransformInfo, or rect is null and the next line throws.
		/// Anchor points are cloned, so the two objects never share them. A null anchor on the
		/// source clears this object's anchor.
		/// </summary>
		public override void assign(ITransformInfo info)
		{
			base.assign(info);
			var rect = info as IAnchoredTransformInfo;
			if (rect._getConnectionPoint() != null)
			{
				this.connectionPoint = rect._getConnectionPoint().clone();
			}
			else
			{
				this.connectionPoint = null;
			}
			if (rect._getJunctionPoint() != null)
			{
				this.junctionPoint = rect._getJunctionPoint().clone();
			}
			else
			{
				this.junctionPoint = null;
			}
			this.width = rect._getWidth();
			this.height = rect._getHeight();
			left = rect._getLeft();
			top = rect._getTop();
		}

		public override void lerp(ITransformInfo start, ITransformInfo end, double t)
		{
			// As with assign, start and end must both implement IAnchoredTransformInfo. Otherwise
			// s or e is null and the first getter call throws.
			base.lerp(start, end, t);
			{
				var s = start as IAnchoredTransformInfo;
				var e = end as IAnchoredTransformInfo;
				left = MTUtil.lerp(s._getLeft(), e._getLeft(), t);
				this.width = MTUtil.lerp(s._getWidth(), e._getWidth(), t);
				top = MTUtil.lerp(s._getTop(), e._getTop(), t);
				this.height = MTUtil.lerp(s._getHeight(), e._getHeight(), t);

				// Each call builds new anchor points rather than moving the existing ones. If
				// either end lacks an anchor, that anchor becomes null for every t, even at 0 or
				// 1.
				this.connectionPoint = this.lerpPoint(s._getConnectionPoint(), e._getConnectionPoint(), t);
				this.junctionPoint = this.lerpPoint(s._getJunctionPoint(), e._getJunctionPoint(), t);
			}
		}
		private IPoint lerpPoint(IPoint a, IPoint b, double t)
		{
			// Both ends must have the point. One null end is enough to make the blended point
			// null.
			if (a != null && b != null)
			{
				return DrawingFactory.buildPoint(MTUtil.lerp(a.x, b.x, t), MTUtil.lerp(a.y, b.y, t));
			}
			return null;
		}

		/// <summary>
		/// Anything that is not an IAnchoredTransformInfo is unequal. The four branches cover the
		/// four null patterns of the two anchors, and both sides must share the same pattern. If
		/// this object has a connection point and the other has none, no branch matches and the
		/// result is false.
		/// </summary>
		public override bool equalsWith(ITransformInfo other)
		{
			if (other is IAnchoredTransformInfo)
			{
				var tarotherInfo = other as IAnchoredTransformInfo;
				// Rectangle values are compared with exact ==, so tiny floating-point drift after
				// lerp makes two states unequal.
				if (this.connectionPoint == null && tarotherInfo._getConnectionPoint() == null
					&& this.junctionPoint == null && tarotherInfo._getJunctionPoint() == null
					&& this.width == tarotherInfo._getWidth()
					&& this.height == tarotherInfo._getHeight()
					&& this.left == tarotherInfo._getLeft()
					&& this.top == tarotherInfo._getTop()
				)
				{
					return base.equalsWith(tarotherInfo);
				}
				if (this.junctionPoint == null && tarotherInfo._getJunctionPoint() == null
						&& this.connectionPoint != null && tarotherInfo._getConnectionPoint() != null
										&& this.connectionPoint.equalsWith(tarotherInfo._getConnectionPoint())
									&& this.width == tarotherInfo._getWidth()
									&& this.height == tarotherInfo._getHeight()
									&& this.left == tarotherInfo._getLeft()
									&& this.top == tarotherInfo._getTop())
				{
					return base.equalsWith(tarotherInfo);
				}
				if (this.connectionPoint == null && tarotherInfo._getConnectionPoint() == null
										&& this.junctionPoint != null && tarotherInfo._getJunctionPoint() != null
										&&
										   this.junctionPoint.equalsWith(tarotherInfo._getJunctionPoint())
									&& this.width == tarotherInfo._getWidth()
									&& this.height == tarotherInfo._getHeight()
									&& this.left == tarotherInfo._getLeft()
									&& this.top == tarotherInfo._getTop())
				{
					return base.equalsWith(tarotherInfo);
				}
				// Both anchors are set on both sides, and each must match.
				if (this.connectionPoint != null && tarotherInfo._getConnectionPoint() != null
										&& this.connectionPoint.equalsWith(tarotherInfo._getConnectionPoint())
										&&
										   this.junctionPoint != null && tarotherInfo._getJunctionPoint() != null
										&& this.junctionPoint.equalsWith(tarotherInfo._getJunctionPoint())
									&& this.width == tarotherInfo._getWidth()
									&& this.height == tarotherInfo._getHeight()
									&& this.left == tarotherInfo._getLeft()
									&& this.top == tarotherInfo._getTop())
				{
					return base.equalsWith(tarotherInfo);
				}
			}
			return false;
		}

		#endregion

		#region IReionInfo方法的实现

		public double _getLeft()
		{
			return this.left;
		}

		public void _setLeft(double value)
		{
			this.left = value;
		}

		public double _getTop()
		{
			return this.top;
		}

		public void _setTop(double value)
		{
			this.top = value;
		}

		public double _getWidth()
		{
			return this.width;
		}

		public void _setWidth(double value)
		{
			this.width= value;
		}

		public double _getHeight()
		{
			return this.height;
		}

		public void _setHeight(double value)
		{
			this.height = value;
		}

		/// <summary>
		/// Returns the stored object itself rather than a copy, so a caller that edits it changes
		/// this info too.
		/// </summary>
		public IPoint _getConnectionPoint()
		{
			return this.connectionPoint;
		}

		public void _setConnectionPoint(double x, double y)
		{
			// Builds a new point instead of changing the old one, so points handed out earlier by
			// the getter keep their previous values.
			this.connectionPoint = DrawingFactory.buildPoint(x,y);
		}

		public IPoint  _getJunctionPoint()
		{
			return this.junctionPoint;
		}

		public void _setJunctionPoint(double x, double y)
		{
			this.junctionPoint = DrawingFactory.buildPoint(x,y);
		}
		#endregion

		#region 克隆自身
		public override ITransformInfo clone()
		{
			// The copy is filled through assign, so it gets its own anchor-point objects and the
			// base state through base.assign.
			var tmp = new _AnchoredTransformInfo();
			tmp.assign(this);
			return tmp;
		}
		#endregion
	}
}
