/*
 * Positions a rectangle annotation against the chart element it is attached to, which is either a
 * donut slice or a rectangle, using an inside/outside position and a placement side. _bind picks
 * the attachment agent. _layoutAnnotation asks that agent for slice or rectangle geometry, and the
 * matching _layoutWith method turns it into a base point plus direction vectors passed to
 * _layoutWithPointAttachInfo. _junction then picks the point on the annotation's own outline that
 * meets the base point. _createTemplateFrom copies these settings into a new instance.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PositionRectangleAnnotation : _AnchoredPointRectangleAnnotation, IAnnotationPosition
    {
        private AnnotationPosition _position;
        /// <summary>
        /// Builds a new annotation that shares the source's attachment agent and copies its
        /// position, placement, offsets, size and rotation.
        /// </summary>
        public static _PositionRectangleAnnotation _createTemplateFrom(_PositionRectangleAnnotation source)
        {
            var result = new _PositionRectangleAnnotation
            {
                position = source.position,
                placement = source.placement,
            };

            result._bindAttachmentAgent(source._attachmentAgent());

            // Each dimension of the template adds the source's stroke width, so width 40 with
            // stroke 2 gives 42.
            result.width = source.width + source._strokeWidth();
            result.height = source.height + source._strokeWidth();
            // The source's rotation values are multiplied by 180/PI before assignment, so PI/2
            // becomes 90, and a null rotation stays null.
            result.rotate = source.rotate == null ? null : source.rotate * 180 / TypeScript.Math.PI;
            result.relativeRotate = source.relativeRotate == null ? null : source.relativeRotate * 180 / TypeScript.Math.PI;

            result.xOffset = source.xOffset;
            result.yOffset = source.yOffset;

            return result;
        }

        private Placement _placement;
        public Placement placement
        {
            get { return _placement; }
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
            get { return this._position; }
            set
            {
                if (this._position != value)
                {
                    this._position = value;
                }
            }
        }

        /// <summary>
        /// No width, height or rotation is passed to the base; a new instance starts as Inside with
        /// Auto placement.
        /// </summary>
        public _PositionRectangleAnnotation() : base(null, null, null)
        {
            this._position = AnnotationPosition.Inside;
            this._placement = Placement.Auto;
        }

        /// <summary>
        /// Answers "IAnnotationPosition" with this instance so callers can reach position and
        /// placement; every other name goes to the base lookup.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IAnnotationPosition")
                return this;
            return base.queryInterface(name);
        }

        /// <summary>
        /// Returns the outline point that links the annotation to its base point, in the space
        /// given by matrix.
        /// </summary>
        protected override IPoint _junction(_PointAttachInfo info, IMatrix matrix)
        {
            var matrixInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
            var unrotatedWidth = matrixInfo._getWidth();
            var unrotatedHeight = matrixInfo._getHeight();

            // Inside uses the center of the unrotated box, for example (20, 10) for a 40 by 20
            // box, mapped through the matrix.
            if (this._position == AnnotationPosition.Inside)
                return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(unrotatedWidth / 2, unrotatedHeight / 2), null);
            else if (this._position == AnnotationPosition.Outside)
            {
                var transformed = _MatrixUtility._transformPoints(matrix, this._junctions());
                var xs = transformed.map(p => p.x);
                var ys = transformed.map(p => p.y);

                // Outside takes the transformed junction point that lies farthest along the
                // attachment's y direction.
                var pos = _Vector2dUtility._farthestPoint(xs, ys, info.yDir);

                return DrawingFactory.buildPoint(pos._x, pos._y);
            }

            { // default
                // Any position other than Inside or Outside searches along the reversed y
                // direction, so the opposite side of the outline is chosen.
                var transformed = _MatrixUtility._transformPoints(matrix, this._junctions());
                var xs = transformed.map(p => p.x);
                var ys = transformed.map(p => p.y);

                var pos = _Vector2dUtility._farthestPoint(xs, ys, info.yDir._reverse());

                return DrawingFactory.buildPoint(pos._x, pos._y);
            }
        }

        /// <summary>
        /// A donut agent is tried first, then "rectAttachment"; the first non-null one is bound and
        /// returned, and the base binding runs only when neither is found or the manager is null.
        /// </summary>
        public override IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
        {
            if (attachmentAgentManager != null)
            {
                var result = attachmentAgentManager._queryAttachmentAgent("_DonutAttachmentAgent", this);
                if (result != null)
                {
                    this._bindAttachmentAgent(result);
                    return result;
                }
                result = attachmentAgentManager._queryAttachmentAgent("rectAttachment", this);
                if (result != null)
                {
                    this._bindAttachmentAgent(result);
                    return result;
                }
            }

            return base._bind(attachmentAgentManager);
        }

        /// <summary>
        /// Base layout runs only for agents that are neither donut nor rectangle agents; a matching
        /// agent that returns no info ends the call without any layout.
        /// </summary>
        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            if (agent is _DonutAttachmentAgent)
            {
                var info = (agent as _DonutAttachmentAgent).donutAttachmentInfo(this);
                if (info != null)
                {
                    this._layoutWithDonutAttachInfo(info);
                    return;
                }
            }
            else if (agent is _RectAttachmentAgent)
            {
                var info = (agent as _RectAttachmentAgent).rectAttachmentInfo(this);
                if (info != null)
                {
                    this._layoutWithRectAttachInfo(info);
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
            var position = this._position;
            // The slice's middle angle, for example start 0 and sweep PI/2 give PI/4.
            var midAngle = info.startAngle + info.sweep / 2;
            var radius = info.radius;
            IPoint basePoint;
            if (position == AnnotationPosition.Inside)
            {
                // Moves the radius to the middle of the ring, since radius - (radius - inner) / 2
                // equals (radius + inner) / 2; outer 100 and inner 60 give 80.
                radius -= (radius - info.innerRadius) / 2;
                basePoint = DrawingFactory.buildPoint(info.center.x + radius * TypeScript.Math.cos(midAngle), info.center.y + radius * TypeScript.Math.sin(midAngle));
            }
            else
            {
                basePoint = DrawingFactory.buildPoint(info.center.x + radius * TypeScript.Math.cos(midAngle), info.center.y + radius * TypeScript.Math.sin(midAngle));
            }

            // xDir points outward along the radius at the middle angle, and sweepDir is that
            // vector turned by a quarter turn, along the slice's sweep.
            var xDir = _Vector2dFactory._buildVector(TypeScript.Math.cos(midAngle), TypeScript.Math.sin(midAngle));
            var sweepDir = _Vector2dFactory._buildVector(TypeScript.Math.cos(midAngle + TypeScript.Math.PI / 2), TypeScript.Math.sin(midAngle + TypeScript.Math.PI / 2));
            // The junction directions are taken before the swap and the reversals below, so those
            // flags never change them.
            var junctionXDir = sweepDir;
            var junctionYDir = xDir;

            if (info.swapAxes)
            {
                var temp = xDir;
                xDir = sweepDir;
                sweepDir = temp;
            }

            // Reversed axes flip the layout directions after any swap.
            xDir = info.xReversed ? xDir._reverse() : xDir;
            sweepDir = info.yReversed ? sweepDir._reverse() : sweepDir;

            this._layoutWithPointAttachInfo(new _PointAttachInfo(
                basePoint,
                junctionXDir,
                junctionYDir,
                xDir,
                sweepDir
                ));
        }

        /// <summary>
        /// Turns rectangle geometry into a base point and directions: Inside centers on the
        /// rectangle, otherwise the annotation sits on the junction point farthest in the
        /// placement's direction.
        /// </summary>
        protected void _layoutWithRectAttachInfo(_RectangleAttachInfo info)
        {
            var position = this._position;
            var placement = this._placement;

            // The default axes follow the rectangle's edges, x from left-bottom to right-bottom
            // and y from left-bottom to left-top.
            var defaultXDir = _Vector2dFactory._buildVector(info.rightBottom.x - info.leftBottom.x, info.rightBottom.y - info.leftBottom.y);
            var defaultYDir = _Vector2dFactory._buildVector(info.leftTop.x - info.leftBottom.x, info.leftTop.y - info.leftBottom.y);

            IVector2d xDir = null, yDir = null;
            var junctions = AnnotationLib.getRectangleAttachmentPoints(info);
            var basePoint = DrawingFactory.buildPoint(0, 0);
            // For positions other than Inside, yDir is the side the annotation is pushed toward
            // and xDir runs along that side.
            if (position != AnnotationPosition.Inside)
            {
                switch (placement)
                {
                    // Auto uses the agent's own directions when it supplies them and otherwise
                    // falls back to the edge-based defaults.
                    case Placement.Auto:
                        var idx = info.AutoXDir != null ? 1 : 0;
                        xDir = idx != 0 ? info.AutoXDir : defaultXDir;
                        yDir = info.AutoYDir != null ? info.AutoYDir : defaultYDir;
                        break;
                    case Placement.Top:
                        yDir = _Vector2dFactory._buildVerticalVector();
                        xDir = _Vector2dFactory._buildHorizontalVector();
                        break;
                    case Placement.Left:
                        yDir = _Vector2dFactory._buildVector(-1, 0);
                        xDir = _Vector2dFactory._buildVerticalVector();
                        break;
                    case Placement.Right:
                        yDir = _Vector2dFactory._buildHorizontalVector();
                        xDir = _Vector2dFactory._buildVector(0, 1);
                        break;
                    case Placement.Bottom:
                        yDir = _Vector2dFactory._buildVector(0, 1);
                        xDir = _Vector2dFactory._buildVector(-1, 0);
                        break;
                }

                var xs = junctions.map(p => p.x);
                var ys = junctions.map(p => p.y);

                // The base point is the rectangle attachment point that lies farthest along yDir,
                // so Bottom with (0, 1) picks the point with the largest y.
                var pos = _Vector2dUtility._farthestPoint(xs, ys, yDir);

                basePoint = DrawingFactory.buildPoint(pos._x, pos._y);

            }
            else
            {
                // Inside uses the agent's directions or the edge defaults, and the center is the
                // midpoint of the left-top and right-bottom corners.
                xDir = info.AutoXDir != null ? info.AutoXDir : defaultXDir;
                yDir = info.AutoYDir != null ? info.AutoYDir : defaultYDir;

                basePoint.x = (info.leftTop.x + info.rightBottom.x) / 2;
                basePoint.y = (info.leftTop.y + info.rightBottom.y) / 2;
            }

            // The edge-based defaults are always passed as the last two vectors, whatever the
            // placement.
            this._layoutWithPointAttachInfo(new _PointAttachInfo(basePoint, xDir, yDir, defaultXDir, defaultYDir));
        }
    }
}
