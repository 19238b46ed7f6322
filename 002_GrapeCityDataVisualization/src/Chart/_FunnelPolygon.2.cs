/*
 * Describes a funnel segment as a six-point polygon and derives its geometry: edge widths,
 * bounding box, centre, point containment, equality, deep copy and scaling about its own axis. The
 * constructor and the six corner properties set the shape once; after that every derived value is
 * recomputed from `points` on each call, so nothing is cached between calls. `points` lists the
 * corners in the same order as the constructor's parameters. Because of this, `scale` can pass its
 * transformed list straight back into a new instance by position. `scale` and `clone` return new
 * polygons and leave the original unchanged.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FunnelPolygon : ICloneable<_FunnelPolygon>
    {
        /// <summary>
        /// Parameter order matches the order of `points`, so a list produced from `points` can be
        /// passed back index by index.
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

        IPoint _leftTop;
        public IPoint leftTop
        {
            get
            {
                return this._leftTop;
            }
            private set
            {
                this._leftTop = value;
            }
        }

        IPoint _rightTop;
        public IPoint rightTop
        {
            get
            {
                return this._rightTop;
            }
            private set
            {
                this._rightTop = value;
            }
        }

        IPoint _leftNeck;
        public IPoint leftNeck
        {
            get
            {
                return this._leftNeck;
            }
            private set
            {
                this._leftNeck = value;
            }
        }

        IPoint _rightNeck;
        public IPoint rightNeck
        {
            get
            {
                return this._rightNeck;
            }
            private set
            {
                this._rightNeck = value;
            }
        }

        IPoint _leftBottom;
        public IPoint leftBottom
        {
            get
            {
                return this._leftBottom;
            }
            private set
            {
                this._leftBottom = value;
            }
        }

        IPoint _rightBottom;
        public IPoint rightBottom
        {
            get
            {
                return this._rightBottom;
            }
            private set
            {
                this._rightBottom = value;
            }
        }

        /// <summary>
        /// Returns null, not a polygon, when either factor is NaN; callers must handle that result.
        /// </summary>
        public _FunnelPolygon scale(double sx, double sy)
        {
            if (!(Functions.isNaN(sx) || Functions.isNaN(sy)))
            {
                //构造缩放矩阵
                var p1 = DrawingFactory.buildPoint((this.leftTop.x + this.rightTop.x) / 2, (this.leftTop.y + this.rightTop.y) / 2);
                // The line from p2 (mid-bottom) to p1 (mid-top) is the funnel's axis, and p3 is
                // its midpoint, the fixed centre of the scaling.
                var p2 = DrawingFactory.buildPoint((this.leftBottom.x + this.rightBottom.x) / 2, (this.leftBottom.y + this.rightBottom.y) / 2);
                var p3 = DrawingFactory.buildPoint((p1.x + p2.x) / 2, (p1.y + p2.y) / 2);
                // The axis angle is measured against the vertical, so a tilted funnel is scaled
                // along and across its own axis rather than the screen axes.
                var angle = _Vector2dFactory._buildVectorByTwoPoints(p2.x, p2.y, p1.x, p1.y)._angle(_Vector2dFactory._buildVerticalVector());

                var matrix = new Matrix();
                // The rotate, scale, rotate-back sequence scales in the axis-aligned frame and
                // then restores the original orientation.
                matrix.rotate(angle);
                matrix.scale(sx, sy);
                matrix.rotate(-angle);
                // p5 is where the centre lands under the matrix so far, and the offset from p5 to
                // p3 is added as a translation; with sx = sy = 1 the matrix is identity, p5 equals
                // p3 and the offset is zero.
                var p5 = _MatrixUtility._transformPoint(matrix, p3);
                matrix.translate(p3.x - p5.x, p3.y - p5.y);

                var list = _MatrixUtility._transformPoints(matrix, this.points);

                return new _FunnelPolygon(
                    list.get(0),
                    list.get(1),
                    list.get(2),
                    list.get(3),
                    list.get(4),
                    list.get(5));
            }

            return null;
        }

        public double topWidth()
        {
            // Straight-line distance between the two top corners, so a slanted top edge gives its
            // true length, not its horizontal extent.
            return _ShapeUtil.DisPointToPoint(this.leftTop, this.rightTop);
        }

        public double bottomWidth()
        {
            return _ShapeUtil.DisPointToPoint(this.leftBottom, this.rightBottom);
        }

        public List<IPoint> points
        {
            get
            {
                // A new list is built on each access, so changing it does not alter the polygon.
                return new List<IPoint>() { this.leftTop, this.rightTop, this.rightNeck, this.rightBottom, this.leftBottom, this.leftNeck };
            }
        }

        /// <summary>
        /// Axis-aligned bounding box built from the minimum and maximum corner coordinates; for
        /// example, corners with x from 10 to 50 give x = 10 and width = 40.
        /// </summary>
        public IRectangle _rectangle()
        {
            var x = Math.min(this.xs.toArray());
            var y = Math.min(this.ys.toArray());
            return DrawingFactory.buildRectangle(x, y, Math.max(this.xs.toArray()) - x, Math.max(this.ys.toArray()) - y);
        }

        public List<double> xs
        {
            get
            {
                return this.points.map(a => a.x);
            }
        }        
        public List<double> ys
        {
            get
            {
                return this.points.map(a => a.y);
            }
        }

        /// <summary>
        /// The centre of the bounding box, which is not the polygon's centroid when the funnel is
        /// asymmetric.
        /// </summary>
        public IPoint center
        {
            get
            {
                return this._rectangle().center;
            }
        }

        public bool contains(IPoint point)
        {
            // The x and y lists keep the corner order of `points`, and that order defines the
            // polygon's edges for the test.
            return _GraphicsUtility.IsPointInPolygon2(point, this.xs, this.ys);
        }

        public bool equalsWith(_FunnelPolygon shape)
        {
            // The same instance counts as equal at once, with no corner-by-corner comparison.
            if (this != shape as object) // avoid infinity loop.
            {
                return this.leftTop.equalsWith(shape.leftTop)
                    && this.rightTop.equalsWith(shape.rightTop)
                    && this.leftNeck.equalsWith(shape.leftNeck)
                    && this.rightNeck.equalsWith(shape.rightNeck)
                    && this.leftBottom.equalsWith(shape.leftBottom)
                    && this.rightBottom.equalsWith(shape.rightBottom);
            }

            return true;
        }

        public _FunnelPolygon clone()
        {
            // Each corner is cloned, so the copy shares no point objects with the source.
            return new _FunnelPolygon(this.leftTop.clone(), this.rightTop.clone(), this.rightNeck.clone(), this.rightBottom.clone(), this.leftBottom.clone(), this.leftNeck.clone());
        }
    }
}
