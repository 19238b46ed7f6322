/*
 * Finds the point on a data label's box where a connector attaches. There are three variants, and
 * each keeps the label shape passed to its constructor. Each reads a swapped flag and two signed
 * values from the attach info when it is a _BELROVANPointAttachmenInfo, and otherwise leaves them
 * at 0 and false, which gives the box center. The signs of these values and the label's position
 * then pick a point on the box, and that point is mapped through the given matrix.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Variant where xposition and yposition each pick a side independently, and swapped exchanges
	/// which value drives the x axis and which drives the y axis.
	/// </summary>
	public class _BELROVANLabelJunctionLayouter : IJunctionLayouter
	{
		private readonly IRotatableLabelShapePrototype _labelShape;

		public _BELROVANLabelJunctionLayouter(GrapeCity.DataVisualization.Options.IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
		{
			_labelShape = shape;
		}
		public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
		{
			bool swapped = false;
			double xp = 0, yp = 0;
			if ((info is _BELROVANPointAttachmenInfo))
			{
				swapped = (info as _BELROVANPointAttachmenInfo).swapped;
				xp = (info as _BELROVANPointAttachmenInfo).xposition;
				yp = (info as _BELROVANPointAttachmenInfo).yposition;
			}

			var box = _labelShape._box();

			IPoint pt = box.center;
			// reverse is true for every position except Right and flips the side a positive value
			// selects; e.g. xp = 1, yp = 0, unswapped gives xor(true, false) = true and box.right
			// under Right, but xor(true, true) = false and box.left otherwise.
			bool reverse = _labelShape._position(null) == GrapeCity.DataVisualization.Options.BELROVANPosition.Right ? false : true;
			// When both values are 0 no branch changes pt, so the junction stays at the box
			// center.
			if (xp == 0)
			{
				if (yp != 0)
				{
					if (swapped)
					{
						pt.x = BELROVANLabelUtil.xor(yp > 0, reverse) ? box.right : box.left;
					}
					else
					{
						pt.y = BELROVANLabelUtil.xor(yp > 0, reverse) ? box.top : box.bottom;
					}
				}
			}
			else if (yp == 0)
			{
				if (swapped)
				{
					pt.y = BELROVANLabelUtil.xor(xp > 0, reverse) ? box.top : box.bottom;
				}
				else
				{
					pt.x = BELROVANLabelUtil.xor(xp > 0, reverse) ? box.right : box.left;
				}
			}
			else if (swapped)
			{
				// With both values nonzero, Right position gives a corner; any other position
				// moves only y, and a positive value then picks bottom instead of top.
				if (!reverse)
				{
					pt.x = yp > 0 ? box.right : box.left;
					pt.y = xp > 0 ? box.top : box.bottom;
				}
				else
				{
					pt.y = xp > 0 ? box.bottom : box.top;
				}
			}
			else
			{
				if (!reverse)
				{
					pt.x = xp > 0 ? box.right : box.left;
					pt.y = yp > 0 ? box.top : box.bottom;
				}
				else
				{
					pt.y = yp > 0 ? box.bottom : box.top;
				}
			}
			return matrix._transformPoint(pt);
		}
	}

	/// <summary>
	/// Radial variant that casts a ray from the box center along a direction built from the radial
	/// angle, then snaps the point where it crosses the outline to a nearby box point.
	/// </summary>
	public class _BELROVANRadialHorizontalLabelJunctionLayouter : IJunctionLayouter
	{
		private readonly IRotatableLabelShapePrototype _labelShape;

		public _BELROVANRadialHorizontalLabelJunctionLayouter(GrapeCity.DataVisualization.Options.IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
		{
			_labelShape = shape;
		}
		public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
		{
			double angle = 0, r = 0, yp = 0;
			var swapped = false;

			if ((info is _BELROVANPointAttachmenInfo))
			{
				swapped = (info as _BELROVANPointAttachmenInfo).swapped;
				angle = (info as _BELROVANPointAttachmenInfo).radialAngle;
				r = (info as _BELROVANPointAttachmenInfo).xposition;
				yp = (info as _BELROVANPointAttachmenInfo).yposition;
			}

			var box = _labelShape._box();
			// With both offsets 0 there is no preferred side, so the center is returned without
			// casting a ray.
			if (r == 0 && yp == 0)
				return matrix._transformPoint(box.center);

			// distance selects the tangential direction (angle + π/2) and ortho selects the radial
			// direction (angle); swapped exchanges which input feeds each one.
			var distance = swapped ? r : yp;
			var ortho = swapped ? yp : r;

			IVector2d normal = _Vector2dFactory._buildVerticalVector();
			if (distance != 0)
			{
				var v1 = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2));
				if (distance < 0) { v1 = v1._reverse(); }
				if (ortho == 0)
				{
					normal = v1;
				}
				else
				{
					var v2 = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
					if (ortho < 0) { v2 = v2._reverse(); }
					// The two unit vectors are at right angles, so their sum points diagonally;
					// e.g. angle 0 with both values positive gives (1, 0) + (0, 1) = (1, 1).
					normal = _Vector2dFactory._buildVector(v2._x + v1._x, v2._y + v1._y);
				}
			}
			else
			{
				// Here ortho cannot be 0, because the case where both values are 0 returned
				// earlier.
				normal = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
				if (ortho < 0) { normal = normal._reverse(); }
			}

			// Every position except Right points the guide the opposite way, which mirrors the
			// side the junction lands on.
			var guide = _labelShape._position(null) != GrapeCity.DataVisualization.Options.BELROVANPosition.Right ? normal._reverse() : normal;

			var apex = box.center;

			// dist is the squared diagonal, and the normal has length at least 1, so for a box
			// whose diagonal is at least 1 the guide reaches past every edge from the center.
			var dist = box.width * box.width + box.height * box.height;
			guide = guide._scalar(dist);
			var pts = _getBoxPoints(box);
			IPoint pt2 = null;
			for (var i = 0; i < 4; i++)
			{
				// Only the four corners form the outline. Indices wrap, so the last corner is joined back to the first.
				var next = (i + 1) % 4;
				// The segment runs from the far end of the guide back to the center; the first
				// edge it crosses gives pt2 and ends the loop.
				pt2 = _ShapeUtil.getSegmentsIntersection(pts[i], pts[next], DrawingFactory.buildPoint(apex.x + guide._x, apex.y + guide._y), apex);
				if ((pt2 != null)) { break; }
			}
			// Snapping to the nearest listed point makes the junction land on a corner or edge
			// midpoint rather than anywhere along an edge.
			return matrix._transformPoint(_ShapeUtil.nearestPoint(pt2, pts));
		}
		/// <summary>
		/// The first four entries are the corners in outline order (top-left, top-right,
		/// bottom-right, bottom-left), which the edge loop depends on; the later entries serve only
		/// as snap targets.
		/// </summary>
		private List<IPoint> _getBoxPoints(IRectangle b)
		{
			return new List<IPoint>
				 {
				DrawingFactory.buildPoint(b.left, b.top),
				DrawingFactory.buildPoint(b.right, b.top),
				DrawingFactory.buildPoint(b.right, b.bottom),
				DrawingFactory.buildPoint(b.left, b.bottom),
				DrawingFactory.buildPoint(b.left + b.width / 2, b.top),
				DrawingFactory.buildPoint(b.left, b.top + b.height / 2),
				DrawingFactory.buildPoint(b.right, b.top + b.height / 2),
				DrawingFactory.buildPoint(b.left, b.bottom),
				DrawingFactory.buildPoint(b.left + b.width / 2, b.bottom)
			 };
		}
	}

	/// <summary>
	/// Variant that reads xposition as an angle and uses only its sign. Unlike the first layouter,
	/// a positive value here picks bottom on y, and in the swapped non-Right case x moves instead
	/// of y.
	/// </summary>
	public class _BELROVANRadialLabelJunctionLayouter : IJunctionLayouter
	{
		private readonly IRotatableLabelShapePrototype _labelShape;

		public _BELROVANRadialLabelJunctionLayouter(GrapeCity.DataVisualization.Options.IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
		{
			_labelShape = shape;
		}

		public IPoint _getJunction(IMatrix matrix, PointAttachInfo info)
		{
			bool swapped = false;
			double angle = 0, yp = 0;
			if ((info is _BELROVANPointAttachmenInfo))
			{
				swapped = (info as _BELROVANPointAttachmenInfo).swapped;
				angle = (info as _BELROVANPointAttachmenInfo).xposition;
				yp = (info as _BELROVANPointAttachmenInfo).yposition;
			}

			var box = _labelShape._box();

			var pt = box.center;
			bool reverse = _labelShape._position(null) == GrapeCity.DataVisualization.Options.BELROVANPosition.Right ? false : true;
			// e.g. angle 0.5, yp 0, unswapped, Right gives xor(true, false) = true, so the
			// junction is box.right.
			if (angle == 0)
			{
				if (yp != 0)
				{
					if (swapped)
					{
						pt.x = BELROVANLabelUtil.xor(yp > 0, reverse) ? box.right : box.left;
					}
					else
					{
						pt.y = BELROVANLabelUtil.xor(yp > 0, reverse) ? box.bottom : box.top;
					}
				}
			}
			else if (yp == 0)
			{
				if (swapped)
				{
					pt.y = BELROVANLabelUtil.xor((angle) > 0, reverse) ? box.bottom : box.top;
				}
				else
				{
					pt.x = BELROVANLabelUtil.xor((angle) > 0, reverse) ? box.right : box.left;
				}
			}
			else if (swapped)
			{
				// Right position gives a corner; any other position moves only x, and a positive
				// yp picks left.
				if (!reverse)
				{
					pt.x = yp > 0 ? box.right : box.left;
					pt.y = angle > 0 ? box.bottom : box.top;
				}
				else
				{
					pt.x = yp > 0 ? box.left : box.right;
				}
			}
			else
			{
				if (!reverse)
				{
					pt.x = angle > 0 ? box.right : box.left;
					pt.y = yp > 0 ? box.bottom : box.top;
				}
				else
				{
					pt.y = yp > 0 ? box.top : box.bottom;
				}
			}
			return matrix._transformPoint(pt);
		}
	}
}
