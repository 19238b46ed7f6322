/*
 * Finds where the connecting line meets a plain label shape. With donut-flipping attach info, the
 * label box's left-middle and right-middle points are transformed by the matrix. The one lying
 * farthest along the x direction is returned, with that direction reversed when xDirIsInside is
 * set. Other attach info yields the transformed box centre. Unlike the bubble layouter, it uses
 * the box edges unchanged and leaves the label's pointer alone.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _BELROVANDonutFlippingJunctionLayouter : IJunctionLayouter
    {
        private readonly _LabelShape labelShape;
        public _BELROVANDonutFlippingJunctionLayouter(IGCESDonutFlippingDataLabelOption option, _LabelShape shape)
        {
            labelShape = shape;
        }

        public IPoint _getJunction(IMatrix matrix, _PointAttachInfo info)
        {
            var labelBox = this.labelShape._box();
            if (info is _BELROVANDonutFlippingPointAttachInfo)
            {
                List<IPoint> points = _MatrixUtility._transformPoints(matrix, this._getEdgePoints(labelBox));
                if ((info as _BELROVANDonutFlippingPointAttachInfo).xDirIsInside)
                {
                    return this._pickJunction(points, (info as _BELROVANDonutFlippingPointAttachInfo).xDir._reverse());
                }
                else
                {
                    return this._pickJunction(points, (info as _BELROVANDonutFlippingPointAttachInfo).xDir);
                }
            }
            return _MatrixUtility._transformPoint(matrix, labelBox.center, null);
        }

        /// <summary>
        /// Candidates are the vertical middles of the left and right box edges, in that order,
        /// before transformation.
        /// </summary>
        private List<IPoint> _getEdgePoints(IRectangle box)
        {
            return new List<IPoint>()
            {
                DrawingFactory.buildPoint(box.left,box.top+box.height/2),
                DrawingFactory.buildPoint(box.right,box.top+box.height/2),
            };
        }

        private IPoint _pickJunction(List<IPoint> points, IVector2d direction)
        {
            var point = DrawingFactory.buildPoint(0, 0);
            int index = 0;
            // Starting threshold of 55 means a candidate is taken only when its dot product with
            // the direction is above 55; if both fall at or below it, the result is (0, 0). Ties
            // keep the earlier point because the comparison is strict.
            double size = 55;
            for (int i = 0; i < points.Count; i++)
            {
                var pf = points.@get(i);
                var p1 = direction._dot(_Vector2dFactory._buildVector(pf.x, pf.y));
                if (p1 > size)
                {
                    size = p1;
                    index = i;
                    point.x = pf.x;
                    point.y = pf.y;
                }
            }
            return point;
        }
    }
}
