/*
 * Chooses the connector's junction on a radial label's box from the side values, the swapped flag
 * and the shape's Inside test, then maps it through the matrix. The edge rules match the cartesian
 * layouter with the vertical edges inverted, so a positive value selects the bottom rather than
 * the top. Zero values and foreign info types leave the center.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BELROVANRadialLabelJunctionLayouter : IJunctionLayouter
	{
		private readonly IRotatableLabelShapePrototype _shape;

		public _BELROVANRadialLabelJunctionLayouter(IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
		{
			this._shape = shape;
		}

		public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
		{
			bool swapped = false;
			double xposition = 0, yposition = 0;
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

			if (xposition == 0)
			{
				if (yposition != 0)
				{
					if (swapped == false)
					{
						// For example, yposition 1 with Inside gives xor(true, false) = true,
						// which picks the bottom edge, and a non-Inside position picks the top.
						junction.y = _BelrovanLabelUtility.xor(yposition > 0, flip) == true ? box.bottom : box.top;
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
					junction.y = _BelrovanLabelUtility.xor(xposition > 0, flip) == true ? box.bottom : box.top;
				}
			}
			else
			{
				// Both values are set. Unflipped, the junction goes to a corner. Flipped, the
				// unswapped case moves only y to the opposite edge, while the swapped case moves
				// only x, leaving the other coordinate centered.
				if (swapped == false)
				{
					if (flip == false)
					{
						junction.x = xposition > 0 ? box.right : box.left;
						junction.y = yposition > 0 ? box.bottom : box.top;
					}
					else
					{
						junction.y = yposition > 0 ? box.top : box.bottom;
					}
				}
				else
				{
					if (flip == false)
					{
						junction.x = yposition > 0 ? box.right : box.left;
						junction.y = xposition > 0 ? box.bottom : box.top;
					}
					else
					{
						junction.x = yposition > 0 ? box.left : box.right;
					}
				}
			}
			return _MatrixUtility._transformPoint(matrix, junction, null);
		}
	}
}
