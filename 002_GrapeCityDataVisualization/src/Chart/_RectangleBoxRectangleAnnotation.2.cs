/*
 * Positions and draws a rectangular annotation box, with margin, padding and stroke, against a
 * rectangle supplied by a rect attachment agent. _bind obtains the agent, and _layoutAnnotation
 * reads the attached rectangle's four corners. _layoutWithRectAttachInfo then picks an anchor on
 * those corners from position, placement and alignment, and _layoutWithPointAttachInfo turns the
 * anchor and the rectangle's edge directions into a connection point and rotation on the anchored
 * transform info. _layoutWithTransfromInfo rebuilds the shared _matrix so that the junction point
 * chosen by _junction meets that connection point. _beforeRender repeats this step before drawing,
 * and the bounding, vertex and render methods all read _matrix.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Box annotation whose drawn size is the transform info's width and height plus padding, with
    /// margins and stroke added around it for bounds and vertexes.
    /// </summary>
    public class _RectangleBoxRectangleAnnotation : _RectangleAnnotation, IBoxBounded
    {
        /// <summary>
        /// Margin and padding are never null after construction; the getters below still treat a
        /// missing side as 0.
        /// </summary>
        protected Options.IPaddingOption _margin;
        protected Options.IPaddingOption _padding;
        /// <summary>
        /// Position and placement can be rewritten by _layoutWithRectAttachInfo when placement is
        /// Auto, so they hold the resolved values after the first layout.
        /// </summary>
        protected Options.AnnotationPosition _position;
        protected Options.Placement _placement;
        /// <summary>
        /// The base is built with three nulls; everything this class needs comes from the
        /// arguments. The defaults give an Outside, Auto-placed box that is middle- and
        /// center-aligned.
        /// </summary>
        public _RectangleBoxRectangleAnnotation(Options.IPaddingOption margin, Options.IPaddingOption padding,
            Options.AnnotationPosition position = Options.AnnotationPosition.Outside,
            Options.Placement placement = Options.Placement.Auto,
            Options.AnnotationAlign vAlign = Options.AnnotationAlign.Middle, Options.AnnotationAlign hAlign = Options.AnnotationAlign.Center) :
            base(null, null, null)
        {
            // A null margin or padding is replaced by one built from four null sides, so later
            // reads fall back to 0 per side.
            this._margin = (margin != null) ? margin : _PaddingUtility._buildPadding(null, null, null, null);
            this._padding = (padding != null) ? padding : _PaddingUtility._buildPadding(null, null, null, null);
            this.vAlign = vAlign;
            this.hAlign = hAlign;
            _position = position;
            _placement = placement;
        }

        private Options.AnnotationAlign _vAlign;
        /// <summary>
        /// vAlign chooses the anchor and junction row when placement is Left or Right; hAlign
        /// chooses the column when placement is Top or Bottom.
        /// </summary>
        public Options.AnnotationAlign vAlign
        {
            get { return _vAlign; }
            set { _vAlign = value; }
        }

        private Options.AnnotationAlign _hAlign;
        public Options.AnnotationAlign hAlign
        {
            get { return _hAlign; }
            set { _hAlign = value; }
        }

        /// <summary>
        /// Rotation taken from the attached rectangle's bottom edge, kept apart so that only the
        /// difference between the final rotation and this value turns the box about its own center.
        /// </summary>
        private double _baseRotation;

        /// <summary>
        /// Each margin and padding getter returns the side's value, or 0 when the option or that
        /// side is null.
        /// </summary>
        protected double _marginTop()
        {
            if (_margin != null && _margin.top != null)
            {
                return _margin.top.value;
            }
            return 0;
        }

        protected double _marginLeft()
        {
            if (_margin != null && _margin.left != null)
            {
                return _margin.left.value;
            }
            return 0;
        }

        protected double _marginRight()
        {
            if (_margin != null && _margin.right != null)
            {
                return _margin.right.value;
            }
            return 0;
        }

        protected double _marginBottom()
        {
            if (_margin != null && _margin.bottom != null)
            {
                return _margin.bottom.value;
            }
            return 0;
        }

        protected double _paddingTop()
        {
            if (_padding != null && _padding.top != null)
            {
                return _padding.top.value;
            }
            return 0;
        }
        protected double _paddingRight()
        {
            if (_padding != null && _padding.right != null)
            {
                return _padding.right.value;
            }
            return 0;
        }
        protected double _paddingBottom()
        {
            if (_padding != null && _padding.bottom != null)
            {
                return _padding.bottom.value;
            }
            return 0;
        }
        /// <summary>
        /// Only the left padding is virtual, so a subclass can change the left inset, which feeds
        /// _width and therefore bounds and rendering.
        /// </summary>
        protected virtual double _paddingLeft()
        {
            if (_padding != null && _padding.left != null)
            {
                return _padding.left.value;
            }
            return 0;
        }

        /// <summary>
        /// Padded box size. For example, a width of 80 with left and right padding of 5 each gives
        /// 90; _height does the same with top and bottom padding.
        /// </summary>
        protected double _width(IAnchoredTransformInfo transformInfo)
        {
            return transformInfo._getWidth() + _paddingLeft() + _paddingRight();
        }
        protected double _height(IAnchoredTransformInfo transformInfo)
        {
            return transformInfo._getHeight() + _paddingTop() + _paddingBottom();
        }

        /// <summary>
        /// Answers "boxBounded" with a wrapper around this instance and "vertexes" with the
        /// transformed outline corners, which can be null before layout. Any other name is passed
        /// to the base class.
        /// </summary>
        override public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "boxBounded":
                    return BoxBounded._pack(this);
                case "vertexes":
                    return _getVertexes();
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Returns the four outer corners of the box, including stroke and both margins, mapped
        /// through the current _matrix, or null when no layout has created _matrix yet.
        /// </summary>
        private IVertexes _getVertexes()
        {
            if (_matrix == null)
            {
                return null;
            }

            double strokeWidth = _strokeWidth();
            IAnchoredTransformInfo transformInfo = null;
            double width = default(double), height = default(double);
            IPolyline outline;

            {
                transformInfo = __transformInfo();

                // Outer extent is the padded size plus one full stroke width plus both margins.
                // With a padded width of 90, stroke 2 and margins 4 and 4, this gives 100.
                width = _width(transformInfo) + strokeWidth + _marginLeft() + _marginRight();
                height = _height(transformInfo) + strokeWidth + _marginTop() + _marginBottom();
                // Relayout refreshes _matrix from the current transform info before the corners
                // are mapped through it.
                _layoutWithTransfromInfo(transformInfo);

                // The corners are given as x-list {0, w, 0, w} and y-list {0, 0, h, h}, that is,
                // top-left, top-right, bottom-left and bottom-right in local space.
                outline = _MatrixUtility._transformCurve(_matrix, new List<double>() { 0, width, 0, width }, new List<double>() { 0, 0, height, height });
            }

            return Vertexes._pack(outline._xs, outline._ys);
        }

        /// <summary>
        /// Axis-aligned bounds of the laid-out box in the final frame, or null before any layout.
        /// </summary>
        public IRectangle _getBoundingRectangle()
        {

            if (_matrix == null)
            {
                return null;
            }

            // Relayout first so the bounds reflect changes made to the transform info since the
            // last layout.
            _layoutWithTransfromInfo(__transformInfo());

            return _boundingRectangle(_matrix);
        }

        /// <summary>
        /// Maps the four outer corners through the given matrix and takes their min and max. For
        /// example, a 100 by 40 box under a 90° rotation mapping (x, y) to (−y, x) gives corners
        /// (0,0), (0,100), (−40,0) and (−40,100), so left is −40, top is 0, width is 40 and height
        /// is 100.
        /// </summary>
        private IRectangle _boundingRectangle(IMatrix matrix)
        {
            double strokeWidth = _strokeWidth();
            var transformInfo = __transformInfo();
            double width = default(double), height = default(double);
            {
                width = _width(transformInfo) + strokeWidth + _marginLeft() + _marginRight();
                height = _height(transformInfo) + strokeWidth + _marginTop() + _marginBottom();

                // If either dimension is zero, both become zero, so a degenerate box yields an
                // empty rectangle at the mapped origin.
                if (width == 0 || height == 0)
                {
                    width = height = 0;
                }
            }

            var outline = _MatrixUtility._transformCurve(matrix, new List<double>() { 0, width, 0, width }, new List<double>() { 0, 0, height, height });

            var left = TypeScript.Math.min(outline._xs.toArray());
            var top = TypeScript.Math.min(outline._ys.toArray());
            var width1 = TypeScript.Math.max(outline._xs.toArray()) - left;
            var height1 = TypeScript.Math.max(outline._ys.toArray()) - top;

            return DrawingFactory.buildRectangle(left, top, width1, height1);
        }

        /// <summary>
        /// Stroke width from the annotation style, with null or NaN read as 0 so that size sums
        /// never become NaN.
        /// </summary>
        protected double _strokeWidth()
        {
            var strokeWidth = _annotationStyle().strokeWidth;
            if (strokeWidth == null || double.IsNaN(strokeWidth.Value))
            {
                return 0;
            }
            else
            {
                return strokeWidth.Value;
            }
        }

        /// <summary>
        /// Computes the point on the box that is attached to the connection point, in the frame of
        /// the given matrix. It starts at the center of the box's bounds and moves to an edge or
        /// corner by placement, position and alignment. Center position, and any placement other
        /// than the four sides, keep the center.
        /// </summary>
        protected IPoint _junction(IMatrix matrix)
        {
            IRectangle bounding = _boundingRectangle(matrix);

            double w = bounding.width;
            double tw = w / 2;
            double h = bounding.height;
            double th = h / 2;
            double x = tw, y = th;

            // Example for a 100 by 40 bounding box: Top placement, Outside position and hAlign
            // Left give x=0, y=0; Top with Inside gives y=40 instead. Bounding left and top are
            // added at the end.
            switch (_position)
            {
                case Options.AnnotationPosition.Center:
                    break;
                default:
                    switch (_placement)
                    {
                        //统一出现图表上方(或下方)时，水平位置沿着图表左侧(或右侧)。
                        case Options.Placement.Top:
                        case Options.Placement.Bottom:
                            // For Top and Bottom placement, Inside and Outside pick opposite
                            // horizontal edges: Top-Inside and Bottom-Outside use the lower edge
                            // (y=h), and the other two use y=0.
                            if (_placement == Options.Placement.Top)
                            {
                                if (_position == Options.AnnotationPosition.Inside)
                                {
                                    y = h;
                                }
                                else
                                {
                                    y = 0;
                                }
                            }
                            else
                            {
                                if (_position == Options.AnnotationPosition.Inside)
                                {
                                    y = 0;
                                }
                                else
                                {
                                    y = h;
                                }
                            }
                            // hAlign then slides the junction along that edge; other align values
                            // keep the centered x.
                            switch (hAlign)
                            {
                                case Options.AnnotationAlign.Left:
                                    x = 0;
                                    break;
                                case Options.AnnotationAlign.Right:
                                    x = w;
                                    break;
                                case Options.AnnotationAlign.Center:
                                    x = w / 2;
                                    break;
                            }
                            break;
                        //统一出现图表左侧(或右侧)时，垂直位置沿着图表上方(或下方)。
                        case Options.Placement.Left:
                        case Options.Placement.Right:
                            // For Left and Right placement, vAlign fixes y first, then placement
                            // and position choose the vertical edge: Left-Inside and Right-Outside
                            // use x=w, the others x=0.
                            switch (vAlign)
                            {
                                case Options.AnnotationAlign.Top:
                                    y = 0;
                                    break;
                                case Options.AnnotationAlign.Bottom:
                                    y = h;
                                    break;
                                case Options.AnnotationAlign.Middle:
                                    y = h / 2;
                                    break;
                            }

                            if (_placement == Options.Placement.Left)
                            {
                                if (_position == Options.AnnotationPosition.Inside)
                                {
                                    x = w;
                                }
                                else
                                {
                                    x = 0;
                                }
                            }
                            else
                            {
                                if (_position == Options.AnnotationPosition.Inside)
                                {
                                    x = 0;
                                }
                                else
                                {
                                    x = w;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;
            }

            // Local offsets are shifted by the bounds' origin because the matrix can move the box
            // away from (0,0).
            return DrawingFactory.buildPoint(x + bounding.left, y + bounding.top);
        }

        /// <summary>
        /// Drawing offset: half the stroke plus the margin. With stroke 2 and margin 4 this is 5,
        /// so the drawn rect plus half a stroke on each side fills exactly the stroke-and-margin
        /// extent used for bounds.
        /// </summary>
        protected double top
        {
            get
            {
                return _strokeWidth() / 2 + _marginTop();
            }
        }

        protected double left
        {
            get
            {

                return _strokeWidth() / 2 + _marginLeft();
            }
        }

        /// <summary>
        /// Prefers a "rectAttachment" agent for this annotation and binds to it. If the manager has
        /// none, binding is left to the base class, and a null manager gives null.
        /// </summary>
        public override IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager)
        {
            if (attachmentAgentManager != null)
            {
                var agent = attachmentAgentManager._queryAttachmentAgent("rectAttachment", this);
                if (agent != null)
                {
                    _bindAttachmentAgent(agent);
                    return agent;
                }
                else
                {
                    return base._bind(attachmentAgentManager);
                }

            }
            return null;
        }

        /// <summary>
        /// Layout happens only for a rect attachment agent that returns info for this annotation;
        /// otherwise the current layout is left as it is.
        /// </summary>
        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            if (agent is _RectAttachmentAgent)
            {
                var info = ((agent as _RectAttachmentAgent).rectAttachmentInfo(this));
                if (info != null)
                {
                    _layoutWithRectAttachInfo(info);
                }
            }
        }

        /// <summary>
        /// Turns the attached rectangle's corners into an anchor point and axis directions. The x
        /// direction runs from left-bottom to right-bottom and the y direction from left-bottom to
        /// left-top, so the box follows the target's orientation.
        /// </summary>
        protected void _layoutWithRectAttachInfo(_RectangleAttachInfo info)
        {
            var xDir = _Vector2dFactory._buildVector(info.rightBottom.x - info.leftBottom.x, info.rightBottom.y - info.leftBottom.y);
            IVector2d yDir = null;
            IPoint poingReal = null;

            #region Actual Configuration
            {
                poingReal = DrawingFactory.buildPoint(0, 0);
                yDir = _Vector2dFactory._buildVector(info.leftTop.x - info.leftBottom.x, info.leftTop.y - info.leftBottom.y);

                // Center position anchors at the midpoint of the left-top to right-bottom
                // diagonal, ignoring placement and alignment.
                if (_position == Options.AnnotationPosition.Center)
                {
                    poingReal.x = (info.leftTop.x + info.rightBottom.x) / 2;
                    poingReal.y = (info.leftTop.y + info.rightBottom.y) / 2;
                }
                else
                {
                    // Auto placement is resolved once and stored: a requested Inside becomes Top,
                    // anything else becomes Bottom, and position is forced to Inside either way.
                    // Later layouts and _junction see these stored values.
                    if (_placement == Options.Placement.Auto)
                    {
                        if (_position == Options.AnnotationPosition.Inside)
                        {
                            _placement = Options.Placement.Top;
                        }
                        else
                        {
                            _placement = Options.Placement.Bottom;
                        }
                        _position = Options.AnnotationPosition.Inside;
                    }

                    // Each side placement anchors at a corner or edge midpoint of that side of the
                    // target, chosen by hAlign for Top and Bottom and by vAlign for Left and
                    // Right.
                    switch (_placement)
                    {
                        case Options.Placement.Bottom:
                            switch (hAlign)
                            {
                                case Options.AnnotationAlign.Left:
                                    poingReal = info.leftBottom.clone();
                                    break;
                                case Options.AnnotationAlign.Right:
                                    poingReal = info.rightBottom.clone();
                                    break;
                                case Options.AnnotationAlign.Center:
                                    poingReal.x = (info.leftBottom.x + info.rightBottom.x) / 2;
                                    poingReal.y = (info.leftBottom.y + info.rightBottom.y) / 2;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case Options.Placement.Top:
                            switch (hAlign)
                            {
                                case Options.AnnotationAlign.Left:
                                    poingReal = info.leftTop.clone();
                                    break;
                                case Options.AnnotationAlign.Right:
                                    poingReal = info.rightTop.clone();
                                    break;
                                case Options.AnnotationAlign.Center:
                                    poingReal.x = (info.leftTop.x + info.rightTop.x) / 2;
                                    poingReal.y = (info.leftTop.y + info.rightTop.y) / 2;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case Options.Placement.Left:
                            switch (vAlign)
                            {
                                case Options.AnnotationAlign.Top:
                                    poingReal = info.leftTop.clone();
                                    break;
                                case Options.AnnotationAlign.Bottom:
                                    poingReal = info.leftBottom.clone();
                                    break;
                                case Options.AnnotationAlign.Middle:
                                    poingReal.x = (info.leftTop.x + info.leftBottom.x) / 2;
                                    poingReal.y = (info.leftTop.y + info.leftBottom.y) / 2;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case Options.Placement.Right:
                            switch (vAlign)
                            {
                                case Options.AnnotationAlign.Top:
                                    poingReal = info.rightTop.clone();
                                    break;
                                case Options.AnnotationAlign.Bottom:
                                    poingReal = info.rightBottom.clone();
                                    break;
                                case Options.AnnotationAlign.Middle:
                                    poingReal.x = (info.rightTop.x + info.rightBottom.x) / 2;
                                    poingReal.y = (info.rightTop.y + info.rightBottom.y) / 2;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            #endregion

            // The same directions are passed as both offset directions and axis directions.
            _layoutWithPointAttachInfo(new _PointAttachInfo(poingReal, xDir, yDir, xDir, yDir));
        }
        /// <summary>
        /// Supplies the anchored kind of transform info that __transformInfo casts to.
        /// </summary>
        protected override IMatrixTransformInfo _createTransformInfo()
        {
            return new _AnchoredTransformInfo();
        }
        /// <summary>
        /// The as-cast gives null when the stored transform info is not an IAnchoredTransformInfo.
        /// </summary>
        public IAnchoredTransformInfo __transformInfo()
        {
            return _getMatrixTransformInfo() as IAnchoredTransformInfo;
        }

        /// <summary>
        /// Stores the connection point and rotation on the transform info, then rebuilds _matrix. A
        /// null info leaves everything unchanged.
        /// </summary>
        protected void _layoutWithPointAttachInfo(_PointAttachInfo info)
        {
            if (info == null)
            {
                return;
            }

            IAnchoredTransformInfo transformInfo;
            IPoint curPos;
            bool enableScale;
            double rotate;

            {
                transformInfo = __transformInfo();
                // The connection point is derived from the anchor and the offset directions;
                // _layoutWithTransfromInfo later aligns the junction with it.
                curPos = _calcPos(info.point, info.xOffsetDir, info.yOffsetDir);
                transformInfo._setConnectionPoint(curPos.x, curPos.y);

                enableScale = false;
            }

            {
                // Base rotation is the angle of the target's x direction from horizontal. When the
                // y direction lies on the negative cross side of x, PI is subtracted so a mirrored
                // frame still gives a consistent angle.
                rotate = info.xDir._angle(_Vector2dFactory._buildHorizontalVector());
                if (info.yDir._cross(info.xDir) < 0)
                {
                    rotate -= TypeScript.Math.PI;
                }
            }

            if (enableScale)
            {
                transformInfo._setScaleX(transformInfo._getScaleX() * 5);
            }
            
            // Stored before relativeRotate is added. For example, base 0.5 with relativeRotate 0.2
            // gives 0.7, of which only the 0.2 difference turns the box about its center.
            this._baseRotation = rotate;
            if (this.relativeRotate != null)
            {
                rotate = rotate + (double)this.relativeRotate;
            }

            // An explicit rotate replaces the computed value entirely, including the base part.
            transformInfo._setRotation(this.rotate != null ? (double)this.rotate : rotate);

            transformInfo._setWidth(width);
            transformInfo._setHeight(height);

            // A fresh matrix is needed because _layoutWithTransfromInfo resets _matrix and does
            // not create it.
            _matrix = new Matrix();
            _layoutWithTransfromInfo(transformInfo);
        }

        /// <summary>
        /// Rebuilds _matrix from the transform info, and does nothing when no connection point is
        /// set. The local matrix applies the extra rotation about the center of the info's width
        /// and height, then its scale.
        /// </summary>
        protected void _layoutWithTransfromInfo(IAnchoredTransformInfo info)
        {
            var connectionPoint = info._getConnectionPoint();
            var junctionPoint = info._getJunctionPoint();
            if (connectionPoint != null)
            {
                // Subtracting the base rotation leaves only the user-driven part for the local
                // rotation; the base rotation is applied separately on _matrix.
                var rotate = info._getRotation() - this._baseRotation;
                Matrix matrix = new Matrix();
                
                matrix.rotate(rotate, DrawingFactory.buildPoint(info._getWidth() / 2, info._getHeight() / 2));
                matrix.scale(info._getScaleX(), info._getScaleY());

                // The junction is computed only once: after it is stored on the info, later
                // layouts reuse it even if size or alignment change.
                if (junctionPoint == null)
                {
                    var junctionPoint1 = this._junction(matrix);
                    Matrix matrix1 = new Matrix();
                    matrix1.rotate(_baseRotation, null);
                    // The junction from _junction is in the unrotated box frame, so it is rotated
                    // by the base rotation to match the frame of the connection point.
                    junctionPoint = _MatrixUtility._transformPoint(matrix1, junctionPoint1, null);
                    info._setJunctionPoint(junctionPoint.x, junctionPoint.y);
                }

                // The calls are applied in order: rotate by the base, translate by connection
                // minus junction, then apply the local rotate-and-scale matrix. The translation
                // brings the junction onto the connection point.
                _matrix.reset();
                _matrix.rotate(_baseRotation);
                _matrix.translate(connectionPoint.x - junctionPoint.x, connectionPoint.y - junctionPoint.y);
                _matrix.transform(matrix);
            }
        }

        /// <summary>
        /// Relayout after the base preparation so that transform info edits since the last layout
        /// reach _matrix before drawing.
        /// </summary>
        protected override void _beforeRender(IRender render, IRenderContext context)
        {
            base._beforeRender(render, context);
            _layoutWithTransfromInfo(__transformInfo());
        }

        /// <summary>
        /// Draws nothing until a connection point exists.
        /// </summary>
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            if (__transformInfo()._getConnectionPoint() != null)
            {
                // Draws the padded box offset by half the stroke plus margin, with the whole
                // rectangle transformed by _matrix.
                render.drawRect(left, top, _width(__transformInfo()), _height(__transformInfo()), null, _matrix);
            }
        }
    }
}
