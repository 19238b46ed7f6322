/*
 * Places a rectangular annotation box against an attachment target and draws it through an affine
 * matrix. _bind obtains an "annotationAttachment" agent, and _layoutAnnotation turns the agent's
 * rectangle into an anchor point plus axis directions. _layoutWithPointAttachInfo then fills the
 * anchored transform info with connection point, rotation, scale and size, and builds _matrix.
 * _layoutWithTransfromInfo rebuilds _matrix so that a junction point on the box lands on the
 * connection point, and _beforeRender repeats it before each draw. The shared state is _matrix,
 * __relativeRotate and the transform info, and layout may overwrite _placement and _position.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart.Internal;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Drawing;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The drawn box is the content size from the transform info plus padding; the stroke and
    /// margin are added around it when bounds, vertexes and the junction are computed.
    /// </summary>
    public class _RectangleBoxRectangleAnnotation : _RectangleAnnotation, IBoxBounded, IQueryInterface
    {
        /// <summary>
        /// Margin lies outside the padding and stroke; it enlarges the bounding box and shifts the
        /// drawing origin through the top and left properties.
        /// </summary>
        protected IPaddingOption _margin;
        /// <summary>
        /// vAlign is only consulted for Left and Right placements, while hAlign is only consulted
        /// for Top and Bottom placements.
        /// </summary>
        public AnnotationAlign vAlign { get; set; }
        public AnnotationAlign hAlign { get; set; }

        protected IPaddingOption _padding;
        protected AnnotationPosition _position;
        /// <summary>
        /// Placement.Auto does not survive the first rectangle layout, which replaces it with Top
        /// or Bottom and also forces _position to Inside.
        /// </summary>
        protected Placement _placement;
        /// <summary>
        /// Rotation derived from the attachment's x direction; _layoutWithTransfromInfo applies it
        /// about the origin and applies only the rest of the stored rotation about the box centre.
        /// </summary>
        private double __relativeRotate;

        /// <summary>
        /// A null margin or padding is replaced with the result of _PaddingUtility._buildPadding
        /// called with null for every side, so neither field is null after construction.
        /// </summary>
        public _RectangleBoxRectangleAnnotation(IPaddingOption margin, IPaddingOption padding, AnnotationPosition position = AnnotationPosition.Outside, Placement placement = Placement.Auto, AnnotationAlign vAlign = AnnotationAlign.Middle, AnnotationAlign hAlign = AnnotationAlign.Center) : base(null, null, null)
        {

            this._margin = margin != null ? margin : _PaddingUtility._buildPadding(null, null, null, null);
            this._padding = padding != null ? padding : _PaddingUtility._buildPadding(null, null, null, null);
            this._position = position;
            this.vAlign = vAlign;
            this._placement = placement;
            this.hAlign = hAlign;
        }

        /// <summary>
        /// Each margin accessor returns the side's value, or 0 when the margin or that side is
        /// null, so callers can add the results without null checks.
        /// </summary>
        protected double _marginTop()
        {
            if (this._margin != null)
            {
                if (this._margin.top != null)
                {
                    return this._margin.top.value;
                }
            }
            return 0;
        }

        protected double _marginLeft()
        {
            if (this._margin != null)
            {
                if (this._margin.left != null)
                {
                    return this._margin.left.value;
                }
            }
            return 0;
        }

        protected double _marginRight()
        {
            if (this._margin != null)
            {
                if (this._margin.right != null)
                {
                    return this._margin.right.value;
                }
            }
            return 0;
        }

        protected double _marginBottom()
        {
            if (this._margin != null)
            {
                if (this._margin.bottom != null)
                {
                    return this._margin.bottom.value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Padding accessors follow the same rule as the margin ones: a missing padding or side
        /// counts as 0.
        /// </summary>
        protected double _paddingTop()
        {
            if (this._padding != null)
            {
                if (this._padding.top != null)
                {
                    return this._padding.top.value;
                }
            }
            return 0;
        }

        protected double _paddingRight()
        {
            if (this._padding != null)
            {
                if (this._padding.right != null)
                {
                    return this._padding.right.value;
                }
            }
            return 0;
        }

        protected double _paddingBottom()
        {
            if (this._padding != null)
            {
                if (this._padding.bottom != null)
                {
                    return this._padding.bottom.value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Only this padding accessor is virtual, so a subclass can change the left padding, and
        /// that change flows into _width.
        /// </summary>
        protected virtual double _paddingLeft()
        {
            if (this._padding != null)
            {
                if (this._padding.left != null)
                {
                    return this._padding.left.value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Content width plus horizontal padding, without stroke or margin; for example a width of
        /// 40 with padding 5 on both sides gives 50, which is also the width passed to drawRect.
        /// </summary>
        protected double _width(IAnchoredTransformInfo transformInfo)
        {
            return transformInfo._getWidth() + this._paddingLeft() + this._paddingRight();
        }

        protected double _height(IAnchoredTransformInfo transformInfo)
        {
            return transformInfo._getHeight() + this._paddingTop() + this._paddingBottom();
        }

        /// <summary>
        /// "boxBounded" wraps this object as a box-bounded interface, "polylineVertexes" returns
        /// the transformed corners, and any other name falls through to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "boxBounded")
            {
                return _BoxBounded._pack(this);
            }
            if (name == "polylineVertexes")
            {
                return this.polylineVertexes();
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Returns null until a point layout has created _matrix, and re-runs the matrix layout
        /// first so the corners match the current transform info.
        /// </summary>
        private IVertexes polylineVertexes()
        {
            if (this._matrix == null)
            {
                return null;
            }
            IAnchoredTransformInfo transform = null;
            double width = 0;
            double height = 0;
            double strokeWidth = this._strokeWidth();
            IPolyline polyline = null;
            {
                transform = this.__transformInfo();
                this._layoutWithTransfromInfo(transform);
                width = this._width(transform) + strokeWidth + this._marginLeft() + this._marginRight();
                height = this._height(transform) + strokeWidth + this._marginTop() + this._marginBottom();
                // The full box includes padding, stroke and both margins, and its corners are
                // passed as (0,0), (w,0), (0,h), (w,h), which is row order rather than perimeter
                // order.
                polyline = _MatrixUtility._transformCurve(this._matrix, new List<double>() { 0, width, 0, width }, new List<double>() { 0, 0, height, height });
            }
            return _Vertexes._pack(polyline._xs, polyline._ys);
        }

        /// <summary>
        /// Null until _layoutWithPointAttachInfo has created _matrix; otherwise the matrix is
        /// refreshed and the axis-aligned bounds of the transformed box are returned.
        /// </summary>
        public IRectangle _getBoundingRectangle()
        {
            if (this._matrix == null)
            {
                return null;
            }
            this._layoutWithTransfromInfo(this.__transformInfo());
            return this._getBoundingRectangle(this._matrix);
        }

        /// <summary>
        /// Computes axis-aligned bounds of the full box after transforming it by the given matrix;
        /// _junction passes a local rotate-and-scale matrix, so the result is relative to the box
        /// origin before translation.
        /// </summary>
        private IRectangle _getBoundingRectangle(IMatrix _matrix)
        {
            {
                double width = 0;
                double height = 0;
                double strokeWidth = this._strokeWidth();
                {
                    width = this._width(this.__transformInfo()) + strokeWidth + this._marginLeft() + this._marginRight();
                    height = this._height(this.__transformInfo()) + strokeWidth + this._marginTop() + this._marginBottom();
                    // If either side is zero, both are set to zero, so a degenerate box collapses
                    // to a single point instead of a line.
                    if (width == 0 || height == 0)
                    {
                        width = height = 0;
                    }
                    IPolyline polyline = _MatrixUtility._transformCurve(_matrix, new List<double>() { 0, width, 0, width }, new List<double>() { 0, 0, height, height });
                    // The third and fourth arguments are extents, not edges: transformed xs
                    // spanning 10 to 60 give left 10 and width 50.
                    double left = Math.min(polyline._xs.toArray());
                    double top = Math.min(polyline._ys.toArray());
                    double right = Math.max(polyline._xs.toArray()) - left;
                    double bottom = Math.max(polyline._ys.toArray()) - top;
                    return DrawingFactory.buildRectangle(left, top, right, bottom);
                }
            }
        }

        /// <summary>
        /// A stroke width that is null or NaN counts as 0, so the geometry never propagates NaN.
        /// </summary>
        protected double _strokeWidth()
        {
            if (this._annotationStyle().strokeWidth != null && !TypeScript.Functions.isNaN((double)this._annotationStyle().strokeWidth))
            {
                return (double)this._annotationStyle().strokeWidth;
            }
            return 0;
        }

        /// <summary>
        /// Picks the point on the bounding box that should meet the connection point. Center
        /// position, and any placement without a case here, uses the box centre. For example, with
        /// a box at (0,0) of size 50 by 20, Top, Outside and Center alignment give (25,20).
        /// </summary>
        protected IPoint _junction(IMatrix matrix)
        {
            double addonX;
            double addonY;
            double width;
            double height;
            var box = this._getBoundingRectangle(matrix);
            {
                width = box.width;
                height = box.height;
                addonX = width / 2;
                addonY = height / 2;
                if (this._position != AnnotationPosition.Center)
                {
                    switch (this._placement)
                    {
                        case Placement.Top:
                        case Placement.Bottom:
                            // Top with Outside uses the bottom edge (y = height), and Top with
                            // Inside uses the top edge; Bottom reverses these choices.
                            if (this._placement == Placement.Top)
                            {
                                if (this._position == AnnotationPosition.Outside)
                                {
                                    addonY = height;
                                }
                                else
                                {
                                    addonY = 0;
                                }
                            }
                            else
                            {
                                if (this._position == AnnotationPosition.Outside)
                                {
                                    addonY = 0;
                                }
                                else
                                {
                                    addonY = height;
                                }
                            }
                            // Along a top or bottom edge, Left picks x = 0, Right picks x = width,
                            // and any other hAlign picks the middle.
                            switch (this.hAlign)
                            {
                                case AnnotationAlign.Left:
                                    addonX = 0;
                                    break;
                                case AnnotationAlign.Right:
                                    addonX = width;
                                    break;
                                default:
                                    addonX = width / 2;
                                    break;
                            }
                            break;
                        case Placement.Right:
                        case Placement.Left:
                            // Along a left or right edge, Up picks y = 0, Down picks y = height,
                            // and any other vAlign picks the middle.
                            switch (this.vAlign)
                            {
                                case AnnotationAlign.Up:
                                    addonY = 0;
                                    break;
                                case AnnotationAlign.Down:
                                    addonY = height;
                                    break;
                                default:
                                    addonY = height / 2;
                                    break;
                            }
                            // Right with Outside joins at the left edge (x = 0), and Left with
                            // Outside joins at the right edge; Inside swaps each choice.
                            if (this._placement == Placement.Right)
                            {
                                if (this._position == AnnotationPosition.Outside)
                                {
                                    addonX = 0;
                                }
                                else
                                {
                                    addonX = width;
                                }
                            }
                            else
                            {
                                if (this._position == AnnotationPosition.Outside)
                                {
                                    addonX = width;
                                }
                                else
                                {
                                    addonX = 0;
                                }
                            }
                            break;
                    }
                }
                return DrawingFactory.buildPoint(addonX + box.left, addonY + box.top);
            }
        }

        /// <summary>
        /// The rectangle origin is inset by half the stroke plus the margin, so a stroke centred on
        /// the edge stays within the measured box that starts at 0.
        /// </summary>
        protected double top { get { return this._strokeWidth() / 2 + this._marginTop(); } }
        protected double left { get { return this._strokeWidth() / 2 + this._marginLeft(); } }

        /// <summary>
        /// With a manager present, an "annotationAttachment" agent is bound and returned when one
        /// exists, and otherwise the base binding decides; a null manager yields null.
        /// </summary>
        public override IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
        {
            if (attachmentAgentManager != null)
            {
                IAttachmentAgent attachmentAgent = attachmentAgentManager._queryAttachmentAgent("annotationAttachment", this);
                if (attachmentAgent != null)
                {
                    this._bindAttachmentAgent(attachmentAgent);
                    return attachmentAgent;
                }
                return base._bind(attachmentAgentManager);
            }
            return null;
        }

        /// <summary>
        /// Only rectangle attachment agents are handled here; any other agent, or a null attach
        /// info, leaves the existing layout unchanged.
        /// </summary>
        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            if (agent is _RectAttachmentAgent)
            {
                _RectangleAttachInfo info = (agent as _RectAttachmentAgent).rectAttachmentInfo(this);
                if (info != null)
                {
                    this._layoutWithRectAttachInfo(info);
                }
            }
        }

        /// <summary>
        /// Builds the anchor point and the box axes from the attached rectangle's corners: xDir
        /// runs from leftBottom to rightBottom, and yDir runs from leftBottom to leftTop.
        /// </summary>
        protected void _layoutWithRectAttachInfo(_RectangleAttachInfo info)
        {
            var xDir = _Vector2dFactory._buildVector(info.rightBottom.x - info.leftBottom.x, info.rightBottom.y - info.leftBottom.y);
            var yDir = _Vector2dFactory._buildVector(info.leftTop.x - info.leftBottom.x, info.leftTop.y - info.leftBottom.y);
            {
                IPoint point = DrawingFactory.buildPoint(0, 0);
                // Center position anchors at the midpoint of the leftTop and rightBottom diagonal,
                // and skips the placement switches below.
                if (this._position == AnnotationPosition.Center)
                {
                    point.x = (info.leftTop.x + info.rightBottom.x) / 2;
                    point.y = (info.leftTop.y + info.rightBottom.y) / 2;
                }
                else
                {
                    {
                        // Resolving Auto writes to the fields, so later layouts and _junction see
                        // Top or Bottom with Inside, not the values given to the constructor.
                        if (this._placement == Placement.Auto)
                        {
                            if (this._position == AnnotationPosition.Outside)
                            {
                                this._placement = Placement.Top;
                            }
                            else
                            {
                                this._placement = Placement.Bottom;
                            }
                            this._position = AnnotationPosition.Inside;
                        }
                    }
                    // Top anchors on the edge through leftBottom and rightBottom, and Bottom
                    // anchors on the edge through leftTop and rightTop, with hAlign choosing a
                    // corner or the midpoint.
                    switch (this._placement)
                    {
                        case Placement.Top:
                            switch (this.hAlign)
                            {
                                case AnnotationAlign.Left:
                                    point = info.leftBottom.clone();
                                    break;
                                case AnnotationAlign.Right:
                                    point = info.rightBottom.clone();
                                    break;
                                case AnnotationAlign.Center:
                                    point.x = (info.leftBottom.x + info.rightBottom.x) / 2;
                                    point.y = (info.leftBottom.y + info.rightBottom.y) / 2;
                                    break;
                            }
                            break;
                        case Placement.Bottom:
                            switch (this.hAlign)
                            {
                                case AnnotationAlign.Left:
                                    point = info.leftTop.clone();
                                    break;
                                case AnnotationAlign.Right:
                                    point = info.rightTop.clone();
                                    break;
                                case AnnotationAlign.Center:
                                    point.x = (info.leftTop.x + info.rightTop.x) / 2;
                                    point.y = (info.leftTop.y + info.rightTop.y) / 2;
                                    break;
                            }
                            break;
                    }
                    // Right anchors on the edge through leftTop and leftBottom, and Left anchors
                    // on the edge through rightTop and rightBottom, with vAlign choosing a corner
                    // or the midpoint.
                    switch (this._placement)
                    {
                        case Placement.Right:
                            switch (this.vAlign)
                            {
                                case AnnotationAlign.Up:
                                    point = info.leftTop.clone();
                                    break;
                                case AnnotationAlign.Down:
                                    point = info.leftBottom.clone();
                                    break;
                                case AnnotationAlign.Middle:
                                    point.x = (info.leftTop.x + info.leftBottom.x) / 2;
                                    point.y = (info.leftTop.y + info.leftBottom.y) / 2;
                                    break;
                            }
                            break;
                        case Placement.Left:
                            switch (this.vAlign)
                            {
                                case AnnotationAlign.Up:
                                    point = info.rightTop.clone();
                                    break;
                                case AnnotationAlign.Down:
                                    point = info.rightBottom.clone();
                                    break;
                                case AnnotationAlign.Middle:
                                    point.x = (info.rightTop.x + info.rightBottom.x) / 2;
                                    point.y = (info.rightTop.y + info.rightBottom.y) / 2;
                                    break;
                            }
                            break;
                    }
                }
                // The rectangle's axes serve as both the direction vectors and the offset vectors
                // of the point attachment.
                this._layoutWithPointAttachInfo(new _PointAttachInfo(point, xDir, yDir, xDir, yDir));
            }
        }

        /// <summary>
        /// Supplies the anchored transform info that __transformInfo casts back; the cast yields
        /// null if the base returns any other kind.
        /// </summary>
        protected override IMatrixTransformInfo _createTransformInfo()
        {
            return new _AnchoredTransformInfo();
        }
        public IAnchoredTransformInfo __transformInfo()
        {
            return this._getMatrixTransformInfo() as IAnchoredTransformInfo;
        }

        /// <summary>
        /// Fills the transform info from a point attachment and builds a new matrix; a null info
        /// leaves everything as it was.
        /// </summary>
        protected void _layoutWithPointAttachInfo(_PointAttachInfo info)
        {
            if (info == null)
            {
                return;
            }
            var transformInfo = this.__transformInfo();
            double rotation = 0;
            bool scaleX = false;
            {
                IPoint point = null;
                point = this._calcPos(info.point, info.xOffsetDir, info.yOffsetDir);
                // The position computed by _calcPos from the anchor and offset directions becomes
                // the connection point that the junction is moved onto.
                transformInfo._setConnectionPoint(point.x, point.y);
                rotation = info.xDir._angle(_Vector2dFactory._buildHorizontalVector());
                // A negative cross product means the attachment axes are mirrored, so the box is
                // flipped horizontally and the angle is turned by PI to compensate.
                if (info.yDir._cross(info.xDir) < 0)
                {
                    scaleX = true;
                    rotation = rotation - Math.PI;
                }
                if (scaleX)
                {
                    // The flip multiplies the stored scaleX, so its effect depends on the value
                    // already held by the transform info rather than setting a fixed sign.
                    transformInfo._setScaleX(transformInfo._getScaleX() * (-1));
                }
                // The derived angle is stored before adding relativeRotate; an explicit rotate
                // replaces the combined angle entirely.
                this.__relativeRotate = rotation;
                if (this.relativeRotate != null)
                {
                    rotation = rotation + (double)this.relativeRotate;
                }
                transformInfo._setRotation((this.rotate == null ? rotation : (double)this.rotate));
                transformInfo._setWidth(this.width);
                transformInfo._setHeight(this.height);
                // The matrix must exist before _layoutWithTransfromInfo, which resets and composes
                // into it; until this point the public geometry methods return null.
                this._matrix = new Matrix();
                this._layoutWithTransfromInfo(transformInfo);
            }
        }

        /// <summary>
        /// Without a connection point, _matrix is left untouched. Otherwise the junction is
        /// computed once and cached in the info, and later calls reuse it. For example, connection
        /// point (100,50) and junction (25,20) give translate(75,30), then the base rotation, then
        /// the local matrix.
        /// </summary>
        protected void _layoutWithTransfromInfo(IAnchoredTransformInfo info)
        {
            IPoint point = info._getConnectionPoint();
            IPoint junction = info._getJunctionPoint();
            if (point != null)
            {
                double relativeRotate = info._getRotation() - this.__relativeRotate;
                IPoint p = null;
                Matrix m = null;
                m = new Matrix();
                // The local matrix applies only the rotation beyond the attachment-derived angle,
                // about the centre of the content size, followed by the stored scale.
                m.rotate(relativeRotate, DrawingFactory.buildPoint(info._getWidth() / 2, info._getHeight() / 2));
                m.scale(info._getScaleX(), info._getScaleY());
                if (junction == null)
                {
                    p = this._junction(m);
                    Matrix m2 = new Matrix();
                    ((IMatrix)m2).rotate(this.__relativeRotate);
                    // The junction is found in the local frame and then rotated by the base angle,
                    // so it matches the rotation that _matrix applies after translating.
                    junction = _MatrixUtility._transformPoint(m2, p);
                    info._setJunctionPoint(junction.x, junction.y);
                }
                // Resetting first keeps repeated layouts from compounding translations and
                // rotations.
                this._matrix.reset();
                this._matrix.translate(point.x - junction.x, point.y - junction.y);
                this._matrix.rotate(this.__relativeRotate);
                this._matrix.transform(m);
            }
        }

        /// <summary>
        /// Re-runs the matrix layout before each render, so changes made to the transform info
        /// since layout appear in the drawn box.
        /// </summary>
        protected override void _beforeRender(IRender render, IRenderContext context)
        {
            base._beforeRender(render, context);
            if (this.__transformInfo() != null)
            {
                this._layoutWithTransfromInfo(this.__transformInfo());
            }
        }

        /// <summary>
        /// Draws only after a connection point has been set, using the inset origin, the padded
        /// content size and _matrix.
        /// </summary>
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            if (this.__transformInfo() != null)
            {
                if (this.__transformInfo()._getConnectionPoint() != null)
                {
                    render.drawRect(this.left, this.top, this._width(this.__transformInfo()), this._height(this.__transformInfo()), null, this._matrix);
                }
            }
        }
    }
}
