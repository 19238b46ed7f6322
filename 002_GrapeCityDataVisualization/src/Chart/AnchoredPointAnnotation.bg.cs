/*
 * Lays out and draws a box-shaped chart annotation that is pinned to a data point through a point
 * attachment agent. _bind obtains the agent, _beforeLayout copies the size into an anchored
 * transform info, and _layoutAnnotation turns the agent's PointAttachInfo into a rotation, a
 * scale, a connection point and a junction point, from which _matrix is built. Before rendering,
 * and before bounds or shape queries, _matrix is rebuilt from that stored info, and an optional
 * connecting line is drawn from the anchor point to the box outline. Point layout must therefore
 * run before these later calls can place the box.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Reports itself as box-bounded through queryInterface, with its bounds taken from the
    /// transformed box.
    /// </summary>
    public class _AnchoredPointAnnotation : _RectangleAnnotation, IBoxBounded
    { 
        private bool _showConnectLine;

        /// <summary>
        /// Copy of the anchor point from the last point layout; it is the fixed end of the
        /// connecting line.
        /// </summary>
        protected IPoint _start;

        /// <summary>
        /// Set during rendering to where the connecting line meets the box outline.
        /// </summary>
        protected IPoint _end;
        public bool showConnectingLine
        {
            get { return _showConnectLine; }
            set { _showConnectLine = value; }
        }

        public _AnchoredPointAnnotation(double? width = null, double? height = null, double? rotateAngle = null) : base(width, height, rotateAngle)
        {
            _showConnectLine = true;
        }

        /// <summary>
        /// Returns the midpoints of the top, left, right and bottom edges of the untransformed box;
        /// one of them becomes the junction that is pinned to the connection point. Example: left
        /// 0, top 0, width 40 and height 20 give (20,0), (0,10), (40,10) and (20,20).
        /// </summary>
        protected List<IPoint> _junctions()
        {
            var transInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            var w = transInfo._getWidth();
            var h = transInfo._getHeight();
            var left = transInfo._getLeft();
            var top = transInfo._getTop();
            return new List<IPoint>() {
                DrawingFactory.buildPoint(left + w / 2, top),
                DrawingFactory.buildPoint(left, top + h / 2),
                DrawingFactory.buildPoint(left + w, top + h / 2),
                DrawingFactory.buildPoint(left + w / 2, top + h),
            };
        }

        /// <summary>
        /// Transforms the four edge midpoints by the rotation and scale matrix and picks the one
        /// farthest along info.yDir, so the box is attached by the edge that faces along that
        /// direction.
        /// </summary>
        protected virtual IPoint _junction(PointAttachInfo info, IMatrix matrix)
        {
            var pts = _MatrixUtility._transformPoints(matrix, _junctions());
            var xs = pts.map(it => it.x);
            var ys = pts.map(it => it.y);
            var vec = _Vector2dUtility._farthestPoint(xs, ys, info.yDir);
            return DrawingFactory.buildPoint(vec._x, vec._y);
        }

        /// <summary>
        /// Returns null, leaving the annotation unbound, when there is no manager or the manager
        /// has no point attachment agent for this annotation.
        /// </summary>
        public override IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
        {
            if (attachmentAgentManager != null)
            {
                var agent = attachmentAgentManager._queryAttachmentAgent("pointAttachmentAgent", this);
                if (agent != null)
                {
                    _bindAttachmentAgent(agent);
                    return agent;
                }
            }

            return null;
        }

        protected override void _beforeLayout(IRender render, IRenderContext context)
        {
            base._beforeLayout(render, context);
            // The size must be in the transform info before _layoutWithPointAttachInfo reads left,
            // top, width and height.
            _initTransform(render);
        }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            // Other agent types are ignored, so no matrix is built and the annotation stays
            // unplaced.
            if (agent is _PointAttachmentAgent)
            {
                var pointInfo = (agent as _PointAttachmentAgent).pointAttachmentInfo(this);
                if (pointInfo != null)
                {
                    _layoutWithPointAttachInfo(pointInfo);
                }
            }
        }

        protected virtual void _initTransform(IRender render)
        {
            var transInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            transInfo._setWidth(width);
            transInfo._setHeight(height);
        }

        /// <summary>
        /// Relies on the connection point and _start from a prior point layout. The value compared
        /// is a squared distance, so the line is drawn only when the connection point is more than
        /// the square root of 5 (about 2.24 units) from the anchor.
        /// </summary>
        protected virtual bool _hasConntectLine()
        {
            if (_showConnectLine)
            {
                return _ShapeUtil.DisPointToPointSquare((_getMatrixTransformInfo() as IAnchoredTransformInfo)._getConnectionPoint(), _start) > 5;
            }

            return false;
        }

        protected override IMatrixTransformInfo _createTransformInfo()
        {
            return new _AnchoredTransformInfo();
        }

        protected void _layoutWithPointAttachInfo(PointAttachInfo info)
        {
            if (info == null)
            {
                return;
            }

            var transInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            // _calcPos turns the anchor point and offset directions into the connection point; a
            // null result stops layout with nothing changed.
            IPoint connectPt = _calcPos(info.point, info.xOffsetDir, info.yOffsetDir);
            if(connectPt == null)
            {
                return;
            }

            transInfo._setConnectionPoint(connectPt.x, connectPt.y);

            bool positiveXDirection = true;
            // The base angle is the angle between the attachment x direction and the horizontal,
            // shifted by relativeRotate; an explicit rotate replaces both.
            double angle = info.xDir._angle(_Vector2dFactory._buildHorizontalVector());
            if(relativeRotate != null)
            {
                angle += (double)relativeRotate.Value;
            }

            angle = rotate != null ? (double)(rotate.Value) : angle;
            // A negative cross product means the y direction lies on the mirrored side of x, so
            // the box is turned a further half turn and flipped horizontally.
            if (info.yDir._cross(info.xDir) < 0)
            {
                positiveXDirection = false;
                angle -= Math.PI;
            }
            transInfo._setRotation(angle);

            if (!positiveXDirection)
            {
                transInfo._setScaleX(transInfo._getScaleX() * -1);
            }

            _start = info.point.clone();

            // Rotation about the box centre and the scale are built first, without translation, so
            // the junction can be found in rotated coordinates.
            var matrix = new Matrix();
            matrix.rotate(
                transInfo._getRotation(),
                DrawingFactory.buildPoint(transInfo._getLeft() + transInfo._getWidth() / 2, transInfo._getTop() + transInfo._getHeight() / 2)
                );
            matrix.scale(transInfo._getScaleX(), transInfo._getScaleY());
            var junction = _junction(info, matrix);
            transInfo._setJunctionPoint(junction.x, junction.y);

            // The final matrix combines a shift by connection minus junction with the rotation and
            // scale, which places the chosen edge midpoint on the connection point. Example:
            // junction (20,0) and connection (100,50) give a shift of (80,50).
            _matrix = new Matrix();
            _matrix.translate(transInfo._getConnectionPoint().x - transInfo._getJunctionPoint().x, transInfo._getConnectionPoint().y - transInfo._getJunctionPoint().y);
            _matrix.transform(matrix);
        }

        /// <summary>
        /// Rebuilds _matrix in place from the rotation, scale, connection point and junction point
        /// stored by _layoutWithPointAttachInfo, without recomputing the junction. With no
        /// connection point, _matrix keeps its previous value.
        /// </summary>
        protected void _layoutWithTransfromInfo(IMatrixTransformInfo info)
        {
            var transInfo = info as IAnchoredTransformInfo;
            var connectPt = transInfo._getConnectionPoint();
            if(connectPt != null)
            {
                Matrix matrix = new Matrix();
                matrix.rotate(
                transInfo._getRotation(),
                DrawingFactory.buildPoint(transInfo._getLeft() + transInfo._getWidth() / 2, transInfo._getTop() + transInfo._getHeight() / 2)
                );
                matrix.scale(info._getScaleX(), info._getScaleY());
                var junction = transInfo._getJunctionPoint();
                _matrix.reset();
                _matrix.translate(connectPt.x - junction.x, connectPt.y - junction.y);
                _matrix.transform(matrix);
            }
        }

        protected override void _beforeRender(IRender render, IRenderContext context)
        {
            base._beforeRender(render, context);
            // The matrix is refreshed first because _renderConnectLine transforms the box corners
            // with it.
            _layoutWithTransfromInfo(_getMatrixTransformInfo());
            _renderConnectLine(render, context);
        }

        private void _renderConnectLine(IRender render, IRenderContext context)
        {
            var transInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            if(transInfo._getConnectionPoint() != null && _hasConntectLine())
            {
                IPoint ip = null;
                var left = transInfo._getLeft();
                var top = transInfo._getTop();
                var width = transInfo._getWidth();
                var height = transInfo._getHeight();
                // The corners are listed in order around the box, so consecutive pairs, wrapping
                // from the last corner to the first, form its four edges.
                var pts = new List<IPoint>() {
                    DrawingFactory.buildPoint(left, top),
                    DrawingFactory.buildPoint(left + width, top),
                    DrawingFactory.buildPoint(left + width, top + height),
                    DrawingFactory.buildPoint(left, top + height),
                };

                pts = _MatrixUtility._transformPoints(_matrix, pts);
                IPoint centerPt = _MatrixUtility._transformPoint(_matrix, DrawingFactory.buildPoint(left + width / 2, top + height / 2), null);
                // The first edge crossed by the segment from the anchor to the box centre gives
                // the line's end on the outline. If no edge is crossed, as when the anchor lies
                // inside the box, no line is drawn.
                for (int i = 0; i < pts.Count; i++)
                {
                    var j = (i + 1) % pts.Count;
                    ip = _ShapeUtil.getSegmentsIntersection(pts[i], pts[j], _start, centerPt);
                    if(ip != null)
                    {
                        break;
                    }
                }

                if (ip == null)
                {
                    return;
                }

                _end = ip;
                // The line style is applied between beginTransform and restoreTransform.
                render.beginTransform();
                _StyleUtility._applyStyle(render, _getConnectLineStyle());
                render.drawLine(_start.x, _start.y, _end.x, _end.y, null);
                render.restoreTransform();
            }
        }

        /// <summary>
        /// Draws nothing here; subclasses such as _AnchoredPointRectangleAnnotation draw the box.
        /// </summary>
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// The default connecting line is a gray stroke of width 1; subclasses may override it.
        /// </summary>
        protected virtual IStyle _getConnectLineStyle()
        {
            return _StyleUtility._buildStrokeStyle(null, "gray", 1, null, null);
        }

        /// <summary>
        /// Returns null before any point layout has created _matrix. Otherwise it transforms the
        /// four corners and returns their axis-aligned bounds.
        /// </summary>
        public IRectangle _getBoundingRectangle()
        {
            if (_matrix == null)
            {
                return null;
            }

            var transInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            _layoutWithTransfromInfo(transInfo);
            double width = 0, height = 0;
            double left = 0, top = 0;
            left = transInfo._getLeft();
            top = transInfo._getTop();
            width = transInfo._getWidth();
            height = transInfo._getHeight();

            // A box with zero width or zero height collapses to a single point at its top-left
            // corner. Example: width 30 and height 0 become 0 by 0.
            if(width == 0 || height == 0)
            {
                width = height = 0;
            }

            var pts = _MatrixUtility._transformCurve(_matrix, new List<double>() { left, left + width, left, left + width }, new List<double>() { top, top, top + height, top + height });
            var x = Math.min(pts._xs.toArray());
            var y = Math.min(pts._ys.toArray());
            var w = Math.max(pts._xs.toArray()) - x;
            var h = Math.max(pts._ys.toArray()) - y;
            return DrawingFactory.buildRectangle(x, y, w, h);
        }

        /// <summary>
        /// Describes the placed box as its transformed centre plus the untransformed size and the
        /// stored rotation; returns null before layout.
        /// </summary>
        public _RectangleShape _toShape()
        {
            if(_matrix == null)
            {
                return null;
            }

            var transInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            _layoutWithTransfromInfo(transInfo);
            double width = 0, height = 0;
            double left = 0, top = 0;
            left = transInfo._getLeft();
            top = transInfo._getTop();
            width = transInfo._getWidth();
            height = transInfo._getHeight();

            if (width == 0 || height == 0)
            {
                width = height = 0;
            }

            var pt = _MatrixUtility._transformPoint(_matrix, DrawingFactory.buildPoint(left + width / 2, top + height / 2), null);
            return new _RectangleShape(pt.x, pt.y, width, height, _getMatrixTransformInfo()._getRotation());
        }

        /// <summary>
        /// The name "boxBounded" returns this object packed for that interface; any other name goes
        /// to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "boxBounded")
            {
                return BoxBounded._pack(this);
            }

            return base.queryInterface(name);
        }
    }
}
