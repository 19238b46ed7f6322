/*
 * Places a rectangle annotation relative to a chart element, taking its anchor point and axis
 * directions from the attached element's geometry. _bind looks for a treemap agent, then a bullet
 * agent, before falling back to the base binding. _layoutAnnotation then dispatches on the agent
 * type: donut agents go through _layoutWithDonutAttachInfo, rectangle agents through
 * _layoutWithRectAttachInfo, and any other agent to the base layout. Both helpers reduce the
 * geometry to a _PointAttachInfo and pass it to _layoutWithPointAttachInfo. The position (default
 * OutEdge) and placement (default Center) fields decide where the anchor lands, and _junction
 * reads position again to pick the connection point.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Answers the "_ILabelStyle" query name with itself, in addition to whatever the base class
    /// answers.
    /// </summary>
    public class _PositionRectangleAnnotation : _AnchoredPointRectangleAnnotation, IAnnotationPosition, IQueryInterface
    {
        // 位置
        private AnnotationPosition _position;
        // 位置
        private Placement _placement;

        /// <summary>
        /// Builds a new annotation that carries over position, placement, the bound attachment
        /// agent and the offsets; its size grows by the stroke width and its rotations go from
        /// radians to degrees.
        /// </summary>
        public static _PositionRectangleAnnotation _createTemplateFrom(_PositionRectangleAnnotation source)
        {
            _PositionRectangleAnnotation newObj = new _PositionRectangleAnnotation
            {
                position = source.position,
                placement = source.placement
            };
            newObj._bindAttachmentAgent(source._attachmentAgent());
            // Adding the stroke width makes the template cover the drawn outline: a width of 40
            // with a stroke of 2 gives 42.
            newObj.width = source.width + source._strokeWidth();
            newObj.height = source.height + source._strokeWidth();
            double? rotateTmp = source.rotate;
            // Converts radians to degrees, so π/2 becomes 90; a null rotation stays null because
            // the lifted division keeps null.
            newObj.rotate = (rotateTmp == null ? null : rotateTmp * 180) / Math.PI;
            rotateTmp = source.relativeRotate;
            newObj.relativeRotate = (rotateTmp == null ? null : rotateTmp * 180) / Math.PI;
            newObj.xOffset = source.xOffset;
            newObj.yOffset = source.yOffset;
            return newObj;
        }

        public Placement placement
        {
            get
            {
                return _placement;
            }
            set
            {
                if (_placement != value)
                {
                    _placement = value;
                }
            }
        }

        public AnnotationPosition position
        {
            get
            {
                return _position;
            }
            set
            {
                if (_position != value)
                {
                    _position = value;
                }
            }
        }

        public _PositionRectangleAnnotation() : base(null, null, null)
        {
            _position = AnnotationPosition.OutEdge;
            _placement = Placement.Center;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The class answers only this exact name itself; every other name, including unknown
            // ones, goes to the base implementation.
            if (name == "_ILabelStyle")
            {
                return this;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Picks the connector endpoint in the frame given by matrix, using the width and height
        /// from the current transform info.
        /// </summary>
        protected override IPoint _junction(_PointAttachInfo info, IMatrix matrix)
        {
            IAnchoredTransformInfo info2 = _getMatrixTransformInfo() as IAnchoredTransformInfo;
            double width = info2._getWidth();
            double height = info2._getHeight();
            switch (_position)
            {
                // InEdge connects at the rectangle's centre: width 40 and height 20 give the local
                // point (20, 10) before the matrix is applied.
                case AnnotationPosition.InEdge:
                    // 描边内顶点的连接点
                    return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(width / 2d, height / 2d));
                case AnnotationPosition.Free:
                    {
                        // 标注描边的连接点
                        List<IPoint> pts = _MatrixUtility._transformPoints(matrix, _junctions());
                        List<double> xs = pts.map(a => a.x);
                        List<double> ys = pts.map(a => a.y);
                        // Free takes the junction that _farthestPoint selects along the
                        // attachment's yDir.
                        IVector2d bestPt = _Vector2dUtility._farthestPoint(xs, ys, info.yDir);
                        return DrawingFactory.buildPoint(bestPt._x, bestPt._y);
                    }
                default:
                    {
                        // 标注描边的连接点
                        List<IPoint> pts = _MatrixUtility._transformPoints(matrix, _junctions());
                        List<double> xs = pts.map(a => a.x);
                        List<double> ys = pts.map(a => a.y);
                        // Every other position, OutEdge included, passes the reversed yDir, so the
                        // pick runs in the opposite direction from Free.
                        IVector2d bestPt = _Vector2dUtility._farthestPoint(xs, ys, info.yDir._reverse());
                        return DrawingFactory.buildPoint(bestPt._x, bestPt._y);
                    }
            }
        }

        public override IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
        {
            // With no manager, no agent query runs and the base binding decides.
            if (attachmentAgentManager != null)
            {
                // 1. Rectangle的形状取决于boundType
                // boundary-TreeMap，gauge-pie
                IAttachmentAgent queryAgent = attachmentAgentManager._queryAttachmentAgent("_TreemapAttachmentAgent", this);
                // The treemap agent is tried first, so when both kinds are available the bullet
                // agent is never queried.
                if (queryAgent != null)
                {
                    _bindAttachmentAgent(queryAgent);
                    return queryAgent;
                }
                // boundary-Bullet
                queryAgent = attachmentAgentManager._queryAttachmentAgent("_BulletAttachmentAgent", this);
                if (queryAgent != null)
                {
                    _bindAttachmentAgent(queryAgent);
                    return queryAgent;
                }
            }
            return base._bind(attachmentAgentManager);
        }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            // A donut agent that returns no info for this annotation ends the method without any
            // layout, because the base call sits only in the final else branch.
            if (agent is _DonutAttachmentAgent)
            {
                _DonutAttachInfo donutAttachInfo = (agent as _DonutAttachmentAgent).donutAttachmentInfo(this);
                if (donutAttachInfo != null)
                {
                    _layoutWithDonutAttachInfo(donutAttachInfo);
                    return;
                }
            }
            // TreemapAttachmentAgent, BulletAttachmentAgent也支持矩形
            else if (agent is _RectAttachmentAgent)
            {
                _RectangleAttachInfo rectAttachInfo = (agent as _RectAttachmentAgent).rectAttachmentInfo(this);
                if (rectAttachInfo != null)
                {
                    _layoutWithRectAttachInfo(rectAttachInfo);
                    return;
                }
            }
            else
            {
                base._layoutAnnotation(render, agent, context);
            }
        }

        protected void _layoutWithDonutAttachInfo(_DonutAttachInfo info)
        {
            // The anchor angle bisects the slice: startAngle 0 and sweep π give π/2.
            double angle = info.startAngle + (info.sweep / 2d);
            double radius = info.radius;
            IPoint center;
            if (_position == AnnotationPosition.InEdge)
            {
                // InEdge moves the radius halfway toward the inner radius so the anchor sits
                // mid-ring: radius 100 and innerRadius 60 give 80.
                radius -= (radius - info.innerRadius) / 2;
                center = DrawingFactory.buildPoint(info.center.x + (radius * Math.cos(angle)),
                        info.center.y + (radius * Math.sin(angle)));
            }
            else
            {
                center = DrawingFactory.buildPoint(info.center.x + (radius * Math.cos(angle)),
                        info.center.y + (radius * Math.sin(angle)));
            }

            // leftDir points radially outward along the bisector, and topDir is the same vector
            // turned a quarter turn.
            IVector2d leftDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
            IVector2d topDir = null;
            IVector2d xDir = null;
            IVector2d yDir = null;

            topDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2), Math.sin(angle + Math.PI / 2));
            // swapAxes exchanges which of the two directions serves as x and which as y, and the
            // reversed flags then flip each one independently.
            if (info.swapAxes)
            {
                xDir = topDir;
                yDir = leftDir;
            }
            else
            {
                xDir = leftDir;
                yDir = topDir;
            }

            xDir = info.xReversed ? xDir._reverse() : xDir;
            yDir = info.yReversed ? yDir._reverse() : yDir;

            _layoutWithPointAttachInfo(new _PointAttachInfo(center, topDir, leftDir, xDir, yDir));
        }

        protected void _layoutWithRectAttachInfo(_RectangleAttachInfo info)
        {
            IVector2d xDir, yDir;
            double centerX, centerY;

            // Edge vectors of the attached rectangle measured from its left-bottom corner, one
            // along the bottom edge and one up the left edge.
            IVector2d inRightDir = _Vector2dFactory._buildVector(info.rightBottom.x - info.leftBottom.x, info.rightBottom.y - info.leftBottom.y);
            IVector2d inTopDir = _Vector2dFactory._buildVector(info.leftTop.x - info.leftBottom.x, info.leftTop.y - info.leftBottom.y);
            IVector2d boundaryLeftDir = null;
            IVector2d boundaryTopDir = null;
            List<IPoint> boundaryPoints = _AnnotationLib.getRectangleAttachmentPoints(info); // 标注内矩形
            IVector2d bestFitPt;

            if (_position == AnnotationPosition.InEdge)
            {
                // InEdge anchors at the midpoint of the leftTop–rightBottom diagonal: (0,10) and
                // (20,0) give (10,5).
                centerX = (info.leftTop.x + info.rightBottom.x) / 2;
                centerY = (info.leftTop.y + info.rightBottom.y) / 2;
                // Automatic directions supplied by the attach info take priority over the
                // rectangle's own edge vectors.
                xDir = info.AutoXDir ?? inRightDir;
                yDir = info.AutoYDir ?? inTopDir;
                _layoutWithPointAttachInfo(new _PointAttachInfo(DrawingFactory.buildPoint(centerX, centerY), xDir, yDir, inRightDir, inTopDir));
            }
            else
            {
                switch (_placement)
                {
                    case Placement.Auto:
                        // Auto follows the same rule as InEdge and falls back to the edge vectors
                        // when no automatic direction is given.
                        bool autoDir = info.AutoXDir != null;
                        boundaryLeftDir = autoDir ? info.AutoXDir : inRightDir;
                        boundaryTopDir = info.AutoYDir != null ? info.AutoYDir : inTopDir;
                        break;
                    case Placement.Top:
                        // The remaining placements use fixed axis-aligned directions that do not
                        // depend on the rectangle's orientation.
                        boundaryTopDir = _Vector2dFactory._buildVerticalVector();
                        boundaryLeftDir = _Vector2dFactory._buildHorizontalVector();
                        break;
                    case Placement.Left:
                        boundaryTopDir = _Vector2dFactory._buildVector(-1, 0);
                        boundaryLeftDir = _Vector2dFactory._buildVerticalVector();
                        break;
                    case Placement.Right:
                        boundaryTopDir = _Vector2dFactory._buildHorizontalVector();
                        boundaryLeftDir = _Vector2dFactory._buildVector(0, 1);
                        break;
                    case Placement.Bottom:
                        boundaryTopDir = _Vector2dFactory._buildVector(0, 1);
                        boundaryLeftDir = _Vector2dFactory._buildVector(-1, 0);
                        break;
                }

                // The anchor is the boundary point that _farthestPoint selects along
                // boundaryTopDir, so the placement direction decides which side of the rectangle
                // the annotation attaches to.
                bestFitPt = _Vector2dUtility._farthestPoint(boundaryPoints.map(a => a.x), boundaryPoints.map(a => a.y), boundaryTopDir);
                _layoutWithPointAttachInfo(new _PointAttachInfo(DrawingFactory.buildPoint(bestFitPt._x, bestFitPt._y), boundaryLeftDir, boundaryTopDir, inRightDir, inTopDir));
            }
        }
    }
}
