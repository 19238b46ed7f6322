/*
 * Chooses the point on a cartesian data label's box where its connector attaches, then maps it
 * through the given matrix. The attach info supplies horizontal and vertical side values and a
 * swapped flag, and the shape supplies the box and whether the label sits Inside. A side value of
 * 0 leaves that coordinate at the box center. Info of any other type counts as all zeros, which
 * yields the center.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Picks where the connector meets the label box in cartesian plots, from the side values built
	/// by _BelrovanLabelUtility.
	/// </summary>
	public class _BELROVANLabelJunctionLayouter : IJunctionLayouter
	{
		private readonly IRotatableLabelShapePrototype _shape;

		public _BELROVANLabelJunctionLayouter(IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
		{
			_shape = shape;
		}

		public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
		{

			bool swapped = false;
			double xposition = 0;
			double yposition = 0;
			if (info is _BELROVANPointAttachmenInfo)
			{
				swapped = (info as _BELROVANPointAttachmenInfo).swapped;
				xposition = (info as _BELROVANPointAttachmenInfo).xposition;
				yposition = (info as _BELROVANPointAttachmenInfo).yposition;
			}

			IRectangle box = _shape._box();

			IPoint junction = box.center;

			// Any position other than Inside sends the junction to the opposite edge.
			bool flip = _shape._position(null) != BELROVANPosition.Inside;

			// Only y is set. Unswapped, yposition 1 with Inside gives xor(true, false) = true,
			// which picks the top edge, and a non-Inside position picks the bottom. When swapped,
			// the same value picks right or left instead.
			if (xposition == 0)
			{
				if (yposition != 0)
				{
					if (swapped == false)
					{
						junction.y = _BelrovanLabelUtility.xor(yposition > 0, flip) == true ? box.top : box.bottom;
					}
					else
					{
						junction.x = _BelrovanLabelUtility.xor(yposition > 0, flip) == true ? box.right : box.left;
					}
				}
			}
			else if (yposition == 0)
			{
				if (swapped == false)
				{
					junction.x = _BelrovanLabelUtility.xor(xposition > 0, flip) == true ? box.right : box.left;
				}
				else
				{
					junction.y = _BelrovanLabelUtility.xor(xposition > 0, flip) == true ? box.top : box.bottom;
				}
			}
			else
			{
				// Both values are set. Without flip the junction goes to a corner. With flip only
				// y moves to the opposite edge and x stays centered. Swapped exchanges which value
				// drives each axis.
				if (swapped == false)
				{
					if (flip == false)
					{
						junction.x = xposition > 0 ? box.right : box.left;
						junction.y = yposition > 0 ? box.top : box.bottom;
					}
					else
					{
						junction.y = yposition > 0 ? box.bottom : box.top;
					}
				}
				else
				{
					if (flip == false)
					{
						junction.x = yposition > 0 ? box.right : box.left;
						junction.y = xposition > 0 ? box.top : box.bottom;
					}
					else
					{
						junction.y = xposition > 0 ? box.bottom : box.top;
					}
				}
			}
			return _MatrixUtility._transformPoint(matrix, junction, null);
		}
	}
}
