/*
 * Finds where a radially placed, horizontally drawn label's connector meets its box, and maps that
 * point through the matrix. From the side values and radialAngle it builds a direction vector,
 * reverses it unless the label is Inside, and forms a segment from the box center along that
 * direction. The first box edge the segment crosses gives a point. That point and the box's listed
 * points go to _ShapeUtil.nearestPoint before the transform.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BELROVANRadialHorizontalLabelJunctionLayouter : IJunctionLayouter
	{
		private readonly IRotatableLabelShapePrototype _shape;

		public _BELROVANRadialHorizontalLabelJunctionLayouter(IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
		{
			this._shape = shape;
		}

		public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
		{
			bool swapped = false;
			double radialAngle = 0, xposition = 0, yposition = 0;
			if (info is _BELROVANPointAttachmenInfo)
			{
				swapped = (info as _BELROVANPointAttachmenInfo).swapped;
				xposition = (info as _BELROVANPointAttachmenInfo).xposition;
				radialAngle = (info as _BELROVANPointAttachmenInfo).radialAngle;
				yposition = (info as _BELROVANPointAttachmenInfo).yposition;
			}

			IRectangle box = _shape._box();

			// Unless swapped, the two side values trade roles, so _xposition picks the
			// quarter-turned component and _yposition the one along radialAngle.
			double _xposition = !swapped ? yposition : xposition;
			double _yposition = !swapped ? xposition : yposition;

			// If both raw values are zero, no side is chosen and the center is returned with no
			// vector work.
			if (xposition == 0 && yposition == 0)
			{
				return _MatrixUtility._transformPoint(matrix, box.center, null);
			}
			IVector2d vert = _Vector2dFactory._buildVerticalVector();

			if (_xposition == 0)
			{
				// Only the radial part applies, as a unit vector along radialAngle reversed for a
				// negative value. For example, angle 0 with -1 gives (-1, 0).
				vert = _Vector2dFactory._buildVector(TypeScript.Math.cos(radialAngle), TypeScript.Math.sin(radialAngle));
				if (_yposition < 0)
				{
					vert = vert._reverse();
				}
			}
			else
			{
				// The tangential direction is the radialAngle direction turned a quarter turn,
				// reversed when _xposition is negative.
				IVector2d polar = _Vector2dFactory._buildVector(TypeScript.Math.cos(radialAngle + TypeScript.Math.PI / 2), TypeScript.Math.sin(radialAngle + TypeScript.Math.PI / 2));
				if (_xposition < 0)
				{
					polar = polar._reverse();
				}
				if (_yposition == 0)
				{
					vert = polar;
				}
				else
				{
					IVector2d horizontal = _Vector2dFactory._buildVector(TypeScript.Math.cos(radialAngle), TypeScript.Math.sin(radialAngle));
					if (_yposition < 0)
					{
						horizontal = horizontal._reverse();
					}

					// With both set, the direction is the plain sum of the two unit vectors, which
					// points between them.
					vert = _Vector2dFactory._buildVector(horizontal._x + polar._x, horizontal._y + polar._y);
				}
			}

			IVector2d vertical = _shape._position(null) != BELROVANPosition.Inside ? vert._reverse() : vert;

			IPoint center = box.center;

			// This is the sum of the squared sides, not its root. A 40×30 box gives 2500, and that
			// is the factor passed to _scalar to build the far end of the test segment.
			double radius = box.width * box.width + box.height * box.height;

			vertical = vertical._scalar(radius);

			IPoint boxPoint = DrawingFactory.buildPoint(center.x + vertical._x, center.y + vertical._y);

			var outlines = toPointArray(box);
			IPoint cross = null;
			// Only the first four listed points, the corners, form edges here, with index 3
			// wrapping back to 0. The loop stops at the first edge the center-to-boxPoint segment
			// crosses.
			for (int ix = 0; ix < 4; ix++)
			{
				double ix2 = (ix + 1) % 4;
				cross = _ShapeUtil.getSegmentsIntersection(ArrayExtension.@get<IPoint>(outlines, ix), ArrayExtension.@get<IPoint>(outlines, ix2), boxPoint, center);
				if (cross != null)
				{
					break;
				}
			}
			return _MatrixUtility._transformPoint(matrix, _ShapeUtil.nearestPoint(cross, outlines), null);
		}

		/// <summary>
		/// The first four entries are the corners; consecutive corners form the segments tested for the crossing.
		/// </summary>
		private List<IPoint> toPointArray(IRectangle a)
		{
			return new List<IPoint> {
				DrawingFactory.buildPoint(a.left,a.top),
				DrawingFactory.buildPoint(a.right,a.top),
				DrawingFactory.buildPoint(a.right,a.bottom),
				DrawingFactory.buildPoint(a.left,a.bottom),

				DrawingFactory.buildPoint(a.left+a.width/2,a.top),
				DrawingFactory.buildPoint(a.left,a.top+a.height/2),
				DrawingFactory.buildPoint(a.right,a.top+a.height/2),
				DrawingFactory.buildPoint(a.left,a.bottom),
				DrawingFactory.buildPoint(a.left+a.width/2,a.bottom)
				};
		}

	}
}
