
/*
 * Holds an anchored transform: a rectangle given by left, top, width and height, plus an optional
 * connection point and an optional junction point, on top of the matrix state kept by the base
 * class. assign copies another anchored transform's values, lerp blends two of them by a factor t,
 * and equalsWith compares them, each first letting the base class handle the matrix part. clone
 * builds a fresh instance and fills it through assign. translate moves only the connection point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AnchoredTransformInfo : _MatrixTransformInfo, IAnchoredTransformInfo
    {
        double left { get; set; }
        double top { get; set; }
        double width { get; set; }
        double height { get; set; }
        /// <summary>
        /// The two points are optional; null means the point is absent, and assign, lerp and
        /// equalsWith each handle that case.
        /// </summary>
        IPoint connectionPoint { get; set; }
        IPoint junctionPoint { get; set; }
        public _AnchoredTransformInfo()
        {
            connectionPoint = null;
            junctionPoint = null;
        }

        /// <summary>
        /// Shifts only the connection point, changing that point object itself; the rectangle and
        /// the junction point stay put. If there is no connection point, the call does nothing.
        /// </summary>
        public void translate(double dx, double dy)
        {
            if (connectionPoint != null)
            {
                connectionPoint.x += dx;
                connectionPoint.y += dy;
            }
        }

        /// <summary>
        /// Resets the matrix part through the base class, then clears the rectangle to zero and
        /// drops both points, so a reused instance keeps no earlier anchor data.
        /// </summary>
        public override void init()
        {
            base.init();

            left = default(double);
            top = default(double);
            width = default(double);
            height = default(double);
            connectionPoint = null;
            junctionPoint = null;
        }
        /// <summary>
        /// Reads the source only through the IAnchoredTransformInfo getters, so the source is
        /// expected to be an anchored transform as well.
        /// </summary>
        public override void assign(ITransformInfo info)
        {
            base.assign(info);

            var anchorInfo = info as IAnchoredTransformInfo;

            // The points are cloned rather than shared, so a later translate on this instance
            // leaves the source's point unchanged.
            if (anchorInfo._getConnectionPoint() != null)
                this.connectionPoint = anchorInfo._getConnectionPoint().clone();
            else
                this.connectionPoint = null;

            if (anchorInfo._getJunctionPoint() != null)
                this.junctionPoint = anchorInfo._getJunctionPoint().clone();
            else
                this.junctionPoint = null;

            this.width = anchorInfo._getWidth();
            this.height = anchorInfo._getHeight();
            this.left = anchorInfo._getLeft();
            this.top = anchorInfo._getTop();
        }

        /// <summary>
        /// Each rectangle value is blended on its own through GraphicsPath.lerp, using the same t
        /// that the base class uses for the matrix.
        /// </summary>
        public override void lerp(ITransformInfo start, ITransformInfo end, double t)
        {
            base.lerp(start, end, t);
            var startAnchor = start as IAnchoredTransformInfo;
            var endAnchor = end as IAnchoredTransformInfo;

            // A point is blended only when both ends have one. For example, if the start has a
            // connection point and the end has none, the result has no connection point.
            this.connectionPoint = lerp(startAnchor._getConnectionPoint(), endAnchor._getConnectionPoint(), t);
            this.width = GraphicsPath.lerp(startAnchor._getWidth(), endAnchor._getWidth(), t);
            this.height = GraphicsPath.lerp(startAnchor._getHeight(), endAnchor._getHeight(), t);
            this.left = GraphicsPath.lerp(startAnchor._getLeft(), endAnchor._getLeft(), t);
            this.top = GraphicsPath.lerp(startAnchor._getTop(), endAnchor._getTop(), t);
            this.junctionPoint = lerp(startAnchor._getJunctionPoint(), endAnchor._getJunctionPoint(), t);
        }

        /// <summary>
        /// Returns null if either end point is missing; otherwise it builds a new point from x and
        /// y blended separately.
        /// </summary>
        IPoint lerp(IPoint a, IPoint b, double p)
        {
            if (a == null || b == null)
                return null;

            return DrawingFactory.buildPoint(
                GraphicsPath.lerp(a.x, b.x, p),
                GraphicsPath.lerp(a.y, b.y, p));
        }

        /// <summary>
        /// Two transforms match only if each point is present on both sides or missing on both
        /// sides. When a point is present on both, its coordinates must match, then the rectangle
        /// must match exactly, and finally the base class decides.
        /// </summary>
        public override bool equalsWith(ITransformInfo other)
        {
            if (other is IAnchoredTransformInfo)
            {
                var o = other as IAnchoredTransformInfo;
                // Each branch covers one pattern of present and missing points. A pattern where
                // only one side has a given point fits no branch and falls through to false.
                if ((this.connectionPoint == null) && (o._getConnectionPoint() == null) && (this.junctionPoint == null) && (o._getJunctionPoint() == null))
                {
                    if (this.left == o._getLeft() && this.top == o._getTop() && this.width == o._getWidth() && this.height == o._getHeight())
                        return base.equalsWith(o);
                }
                else if ((this.connectionPoint != null) && (o._getConnectionPoint() != null) && (this.junctionPoint == null) && (o._getJunctionPoint() == null))
                {
                    if (this.connectionPoint.equalsWith(o._getConnectionPoint()))
                    {
                        if (this.left == o._getLeft() && this.top == o._getTop() && this.width == o._getWidth() && this.height == o._getHeight())
                            return base.equalsWith(o);
                    }
                }
                else if ((this.junctionPoint != null) && (o._getJunctionPoint() != null) && (this.connectionPoint == null) && (o._getConnectionPoint() == null))
                {
                    if (this.junctionPoint.equalsWith(o._getJunctionPoint()))
                    {
                        if (this.left == o._getLeft() && this.top == o._getTop() && this.width == o._getWidth() && this.height == o._getHeight())
                            return base.equalsWith(o);
                    }
                }
                else if ((this.connectionPoint != null) && (o._getConnectionPoint() != null) && (this.junctionPoint != null) && (o._getJunctionPoint() != null))
                {
                    if ((this.connectionPoint.equalsWith(o._getConnectionPoint())) && (this.junctionPoint.equalsWith(o._getJunctionPoint())))
                    {
                        if (this.left == o._getLeft() && this.top == o._getTop() && this.width == o._getWidth() && this.height == o._getHeight())
                            return base.equalsWith(o);
                    }
                }
            }
            // Also reached when the other transform is not anchored, or when a point or a
            // rectangle value differs.
            return false;
        }

        public double _getLeft()
        {
            return left;
        }
        public void _setLeft(double value)
        {
            left = value;
        }
        public double _getTop()
        {
            return top;
        }
        public void _setTop(double value)
        {
            top = value;
        }
        public double _getWidth()
        {
            return width;
        }
        public void _setWidth(double value)
        {
            width = value;
        }
        public double _getHeight()
        {
            return height;
        }
        public void _setHeight(double value)
        {
            height = value;
        }
        public IPoint _getConnectionPoint()
        {
            return connectionPoint;
        }
        /// <summary>
        /// Replaces the stored point with a new one instead of changing the old one, so a point
        /// returned earlier by the getter keeps its old coordinates.
        /// </summary>
        public void _setConnectionPoint(double x, double y)
        {
            connectionPoint = DrawingFactory.buildPoint(x, y);
        }
        public IPoint _getJunctionPoint()
        {
            return junctionPoint;
        }
        public void _setJunctionPoint(double x, double y)
        {
            junctionPoint = DrawingFactory.buildPoint(x, y);
        }
        /// <summary>
        /// Because assign clones both points, the copy and this instance can be translated without
        /// affecting each other.
        /// </summary>
        public override ITransformInfo clone()
        {
            var transform = new _AnchoredTransformInfo();
            transform.assign(this);

            return transform;
        }
    }
}
