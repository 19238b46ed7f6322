/*
 * Holds one funnel segment as a six-corner outline, with a top, neck and bottom point on each
 * side, and derives geometry from it. The points property lists the corners in constructor order
 * (leftTop, rightTop, rightNeck, rightBottom, leftBottom, leftNeck), which lets scale and clone
 * rebuild a polygon by position. Bounds, center and the xs/ys lists are recomputed from the
 * corners on each access.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _FunnelPolygon : ICloneable<_FunnelPolygon>
    {
        private IPoint _leftTop;
        private IPoint _rightTop;
        private IPoint _leftNeck;
        private IPoint _rightNeck;
        private IPoint _leftBottom;
        private IPoint _rightBottom;
        /// <summary>
        /// The parameters follow outline order rather than field order, and points relies on that.
        /// </summary>
        public _FunnelPolygon(IPoint leftTop, IPoint rightTop, IPoint rightNeck, IPoint rightBottom, IPoint leftBottom, IPoint leftNeck)
        {
            this.leftTop = leftTop;
            this.rightTop = rightTop;
            this.rightNeck = rightNeck;
            this.rightBottom = rightBottom;
            this.leftBottom = leftBottom;
            this.leftNeck = leftNeck;
        }

        public IPoint leftTop
        {
            get
            {
                return _leftTop;
            }
            private set { _leftTop = value; }
        }


        public IPoint rightTop
        {
            get { return _rightTop; }
            private set { _rightTop = value; }
        }

        public IPoint leftNeck
        {
            get
            {
                return _leftNeck;
            }
            private set { _leftNeck = value; }
        }

        public IPoint rightNeck
        {
            get { return _rightNeck; }
            private set { _rightNeck = value; }
        }

        public IPoint leftBottom
        {
            get { return _leftBottom; }
            private set { _leftBottom = value; }
        }
        public IPoint rightBottom
        {
            get { return _rightBottom; }
            private set { _rightBottom = value; }
        }


        /// <summary>
        /// Scales the outline relative to its own midline. The matrix rotates by the angle between
        /// the bottom-to-top midline vector and the vertical, scales, then rotates back, so a
        /// tilted funnel is scaled relative to its axis rather than the screen axes. Returns null
        /// when either factor is NaN.
        /// </summary>
        public _FunnelPolygon scale(double sx, double sy)
        {
            if (!Functions.isNaN(sx) && !Functions.isNaN(sy))
            {
                IPoint shapeCenter = DrawingFactory.buildPoint((leftTop.x + rightTop.x) / 2 , (leftTop.y + rightTop.y) / 2);
                IPoint bottomCenter = DrawingFactory.buildPoint((leftBottom.x + rightBottom.x) / 2, (leftBottom.y + rightBottom.y) / 2);
                // The anchor point lies halfway between the top and bottom midpoints. For example,
                // a top edge (0,0)-(10,0) and a bottom edge (2,20)-(8,20) give shapeCenter (5,0),
                // bottomCenter (5,20) and anchor (5,10).
                IPoint bottomCenter2 = DrawingFactory.buildPoint((shapeCenter.x + bottomCenter.x) / 2, (shapeCenter.y + bottomCenter.y) / 2);
                var centreVector = _Vector2dFactory._buildVectorByTwoPoints(bottomCenter.x, bottomCenter.y, shapeCenter.x, shapeCenter.y);
                double angle = centreVector._angle(_Vector2dFactory._buildVerticalVector());
                var matrix = new Matrix();
                matrix.rotate(angle);
                matrix.scale(sx, sy);
                matrix.rotate(-angle);
                //计算scale后的变换
                var center = _MatrixUtility._transformPoint(matrix, bottomCenter2);
                //平移shape，使得shape中点位于scale前。
                matrix.translate(bottomCenter2.x - center.x, bottomCenter2.y - center.y);
                //对图像上所有点进行均作一样的变换
                var points = _MatrixUtility._transformPoints(matrix, this.points);
                // These indices match the points order, which equals the constructor's parameter
                // order.
                return new _FunnelPolygon(points[0], points[1], points[2], points[3], points[4], points[5]);
            }
            return null;
        }


        public double topWidth()
        {
            return _ShapeUtil.DisPointToPoint(leftTop, rightTop);
        }

        public double bottomWidth()
        {
            return _ShapeUtil.DisPointToPoint(leftBottom, rightBottom);
        }

        /// <summary>
        /// A new list is built on every read, so changing the returned list does not change the
        /// polygon's corners.
        /// </summary>
        public List<IPoint> points
        {
            get
            {
                return new List<IPoint>
                {
                    leftTop,
                    rightTop,
                    rightNeck,
                    rightBottom,
                    leftBottom,
                    leftNeck,

                };
            }
        }

        /// <summary>
        /// Builds the axis-aligned bounding box of all six corners. xs and ys each rebuild their
        /// lists on every call, so the corners are walked several times.
        /// </summary>
        public IRectangle _rectangle()
        {
            var x = Math.min(xs.ToArray());
            var y = Math.min(ys.ToArray());
            var width = Math.max(xs.ToArray()) - x;
            var height = Math.max(ys.ToArray()) - y;

            return DrawingFactory.buildRectangle(x, y, width, height);
        }

        public List<double> xs
        {
            get
            {
                return points.map(a => a.x);
            }
        }

        public List<double> ys
        {
            get
            {
                return points.map(a => a.y);
            }
        }

        /// <summary>
        /// This is the center of the bounding box, which need not be the outline's centroid for an
        /// asymmetric shape.
        /// </summary>
        public IPoint center
        {
           get { return _rectangle().center; }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the same instance matches at once; otherwise
        /// all six corners are compared pairwise with equalsWith.
        /// </summary>
        public bool equalsWith(_FunnelPolygon shape)
        {
            return ReferenceEquals(this, shape) || leftTop.equalsWith(shape.leftTop) && rightTop.equalsWith(shape.rightTop) &&
                   leftNeck.equalsWith(shape.leftNeck) && rightNeck.equalsWith(shape.rightNeck) && leftBottom.equalsWith(shape.leftBottom) && rightBottom.equalsWith(shape.rightBottom);
        }

        /// <summary>
        /// Calls clone on every corner and passes the results in outline order.
        /// </summary>
        public _FunnelPolygon clone()
        {
            return new _FunnelPolygon(leftTop.clone(), rightTop.clone(), rightNeck.clone(), rightBottom.clone(), leftBottom.clone(), leftNeck.clone());
        }
    }
}
