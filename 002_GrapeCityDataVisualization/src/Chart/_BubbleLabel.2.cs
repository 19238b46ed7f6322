/*
 * Measures, shapes and draws a chart label as a rounded speech bubble with a triangular pointer on
 * one side, plus the text inside it. Text changes set a dirty flag, and _renderRefresh then calls
 * _refresh, which measures the text and fixes shapeSize, pointerSize and pointerCenter from the
 * render's font size and the background stroke width. _draw reuses those values: calculate builds
 * the bubble outline, draws it and keeps it as _innerPath, and the text block is laid out in the
 * returned body box. _setPointerType must run after _refresh, because it reads pointerSize and
 * adds the pointer depth to shapeSize.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public  class _BubbleLabel : _PathPrototype , ILabelShapePrototype, IShapePrototype
    {
        /// <summary>
        /// Built once by _getStyle and shared by every bubble, so it is only ever cloned, never
        /// edited per instance.
        /// </summary>
        private static IStyle _defaultStyle;
        #region fields

        private string _text;
        private ISize shapeSize;
        private ISize _textSize;
        private IPath _innerPath;
        /// <summary>
        /// Selects which edge of the bubble body carries the pointer notch in calculate; it starts
        /// as top.
        /// </summary>
        private BubblePointerType pointerType;
        private ISize _pointerSize;
        /// <summary>
        /// Inset from each corner along the edges, used as both the corner curve size and the
        /// text's left offset; set by _refresh.
        /// </summary>
        private double pointerCenter;
        /// <summary>
        /// Dirty flag read by _renderRefresh. It starts true so the first render pass always
        /// measures.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Cached text block; _refresh discards it so the next _createTextBlock picks up the
        /// current text and style.
        /// </summary>
        private ITextBlock _textBlock;
        private GrapeCity.DataVisualization.Options.ITextStyleOption _textStyle;
        private GrapeCity.DataVisualization.Options.IStyleOption _background;
        private IJunctionLayouter _junctionLayouter;
        #endregion

        public  _BubbleLabel(string text)
        {
            pointerType = BubblePointerType.top;
            _text = text;
            _isChanged = true;
        }

        public ISize pointerSize
        {
            get { return _pointerSize; }
            set { _pointerSize = value; }
        }

        public GrapeCity.DataVisualization.Options.ITextStyleOption textStyle
        {
            get { return _textStyle; }
            set { _textStyle = value; }
        }

        public GrapeCity.DataVisualization.Options.IStyleOption backgroundStyle
        {
            get { return _background; }
            set { _background = value; }
        }

        public IJunctionLayouter junctionLayouter
        {
            get { return _junctionLayouter; }
            set { _junctionLayouter = value; }
        }

        /// <summary>
        /// The lock on the type keeps two threads from both building the shared default style on
        /// first use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        static private IStyle _getStyle()
        {
            if (_defaultStyle == null)
            {
                // All style parts are null, so only the black 10px text set below differs from the
                // builder's defaults.
                _defaultStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _defaultStyle.textFill = "black";
                _defaultStyle.fontSize = "10px";
            }

            return _defaultStyle;
        }

        public string _getText()
        {
            return (this._text);
        }

        /// <summary>
        /// Marks the label dirty only when the text really changes, so setting the same text
        /// triggers no new measurement.
        /// </summary>
        public void _setText(string value)
        {
            if (this._text != value)
            {
                this._text = value;
                this._dirty();
            }
        }

        protected void _dirty()
        {
            _isChanged = true;
        }

        /// <summary>
        /// Lazily creates the block from the current text and a freshly built text style; later
        /// calls return the same instance until _refresh clears it.
        /// </summary>
        private ITextBlock _createTextBlock()
        {
            if (_textBlock == null)
            {
                _textBlock = new _TextBlock(this._text, this._buildTextStyle());
            }

            return (_textBlock);
        }

        /// <summary>
        /// Exposes the outline last built by calculate as the shape's only path. It stays null
        /// until _draw has run.
        /// </summary>
        protected override System.Collections.Generic.List<IPath> _paths()
        {
            return (new System.Collections.Generic.List<IPath>() { this._innerPath });
        }

        /// <summary>
        /// Clones the shared default before applying the text style option, so the shared instance
        /// is never changed.
        /// </summary>
        private IStyle _buildTextStyle()
        {
            var buildTextStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_getStyle());
            _OptionUtility._applyTextStyleOption(buildTextStyle, this.textStyle);
            return (buildTextStyle);
        }

        /// <summary>
        /// Starts from a clone of the default label background and applies this label's background
        /// option over it; its strokeWidth drives padding in _refresh.
        /// </summary>
        private IStyle _buildBoundStyle()
        {
            var boundStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultLabelBackgroundStyle());
            _OptionUtility._applyDataLabelStyleFromStyleOption(boundStyle, this._background);
            return (boundStyle);
        }

        /// <summary>
        /// Local box with origin at 0,0, sized by shapeSize including any pointer depth added by
        /// _setPointerType.
        /// </summary>
        public override IRectangle _box()
        {
            return DrawingFactory.buildRectangle(0, 0, this.shapeSize.width, shapeSize.height);
        }

        /// <summary>
        /// Adds the pointer depth (pointerSize.height) to the side that grows: height for top and
        /// bottom, width for left and right. Each call adds it again, and pointerSize must already
        /// be set by _refresh or the setter.
        /// </summary>
        public void _setPointerType(BubblePointerType type)
        {
            double pointerHeight = pointerSize.height;
            switch (type)
            {
                case BubblePointerType.bottom:
                    {
                        this.shapeSize.height += pointerHeight;
                        pointerType = BubblePointerType.bottom;
                        break;
                    }
                case BubblePointerType.right:
                    {
                        this.shapeSize.width += pointerHeight;
                        pointerType = BubblePointerType.right;
                        break;
                    }
                case BubblePointerType.left:
                    {
                        shapeSize.width += pointerHeight;
                        pointerType = BubblePointerType.left;
                        break;
                    }
                default:
                    {
                        shapeSize.height += pointerHeight;
                        pointerType = BubblePointerType.top;
                        break;
                    }
            }
        }

        /// <summary>
        /// Same sizing as _setPointerType, but the pointer is chosen from an integer via
        /// _verifyPointerType.
        /// </summary>
        public void _setPointerTypeWithIndex(int index)
        {
            double pointerHeight;
            var type = _verifyPointerType(index);
            switch (type)
            {
                case BubblePointerType.bottom:
                    {
                        pointerHeight = pointerSize.height;
                        this.shapeSize.height += pointerHeight;
                        pointerType = BubblePointerType.bottom;
                        break;
                    }
                case BubblePointerType.right:
                    {
                        pointerHeight = pointerSize.height;
                        this.shapeSize.width += pointerHeight;
                        pointerType = BubblePointerType.right;
                        break;
                    }
                case BubblePointerType.left:
                    {
                        pointerHeight = pointerSize.height;
                        shapeSize.width += pointerHeight;
                        pointerType = BubblePointerType.left;
                        break;
                    }
                default:
                    {
                        pointerHeight = pointerSize.height;
                        shapeSize.height += pointerHeight;
                        pointerType = BubblePointerType.top;
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps an integer to the enum value with that number; any index that matches neither
        /// bottom, right nor left becomes top.
        /// </summary>
        private BubblePointerType _verifyPointerType(int index)
        {
            if (index == (int)BubblePointerType.bottom)
            {
                return (BubblePointerType.bottom);
            }
            else if (index == (int)BubblePointerType.right)
            {
                return (BubblePointerType.right);
            }
            else if (index == (int)BubblePointerType.left)
            {
                return (BubblePointerType.left);
            }
            return (BubblePointerType.top);
        }

        /// <summary>
        /// With no layouter, the bubble switches to a top pointer and the anchor is the bottom
        /// centre of its box, mapped through the matrix. Otherwise the layouter decides.
        /// </summary>
        public override IPoint _junction(IMatrix matrix, PointAttachInfo info)
        {
            if ((this.shapeSize == null))
            {
                return (null);
            }

            // Calls _setPointerType, so shapeSize.height grows by the pointer depth on every call
            // through this branch.
            if ((junctionLayouter == null))
            {
                this._setPointerType(BubblePointerType.top);
                var box = this._box();
                var pt = DrawingFactory.buildPoint(box.center.x, box.bottom);
                return (_MatrixUtility._transformPoint(matrix, pt, null));
            }
            else
            {
                return junctionLayouter._getJunction(matrix, info);
            }
        }

        /// <summary>
        /// Reads the render's current font size and falls back to 12 when unset. A value such as
        /// "10px" is parsed as 10.
        /// </summary>
        private double _getFontSize(IRender render)
        {
            var member = render.fontSize;
            if ((member == null))
            {
                return (12);
            }
            else
            {
                return (TypeScript.Functions.parseInt(member));
            }
        }

        /// <summary>
        /// Font size times 1.2, so 10 gives 12. _refresh uses it as horizontal padding and as the
        /// upper bound of pointerCenter.
        /// </summary>
        private double FontSizeToLinHeight(IRender render)
        {
            return (this._getFontSize(render) * 1.2);
        }

        /// <summary>
        /// Pointer notch size from font size: width is three font sizes and depth is one, so 10
        /// gives 30 by 10.
        /// </summary>
        private ISize GetTextMetrics(IRender render)
        {
            var fontSize = this._getFontSize(render);
            return (DrawingFactory.buildSize(fontSize / 2 * 6, fontSize));
        }

        /// <summary>
        /// Clears the flag even when no refresh ran, so a second call in the same state does
        /// nothing.
        /// </summary>
        public override void _renderRefresh(IRender render)
        {
            if (_isChanged)
            {
                this._refresh(render);
            }

            _isChanged = false;
        }

        /// <summary>
        /// _text.Length is read directly, so a refresh needs a non-null text.
        /// </summary>
        public override void _refresh(IRender render)
        {
            // Empty text gives zero sizes and skips measuring. pointerSize and pointerCenter keep
            // their earlier values.
            if (_text.Length <= 0)
            {
                this._textSize = DrawingFactory.buildSize(0, 0);
                this.shapeSize = DrawingFactory.buildSize(0, 0);
                return;
            }

            // Dropping the cache makes the measurement use the current text and text style.
            _textBlock = null;
            var textMeasure = this._createTextBlock()._measure(render, null);
            // .Value assumes the built background style carries a stroke width; it is copied to
            // the shape's own strokeWidth.
            var boundStrokeWidth = this._buildBoundStyle().strokeWidth.Value;
            strokeWidth = boundStrokeWidth;
            _textSize = textMeasure._size.clone();
            var metrics = GetTextMetrics(render);
            var textWidth = this.FontSizeToLinHeight(render);

            render.beginTransform();
            {
                _StyleUtility._applyAllStyle(render, this._buildTextStyle());
                // Example: a 40 by 40 text with stroke 1 and font 10 gives a height of 40+2=42 and
                // a width of 40+2+24=66.
                this.shapeSize = textMeasure._size.clone();
                this.shapeSize.height += boundStrokeWidth * 2;
                this.shapeSize.width += boundStrokeWidth * 2 + textWidth * 2;
                // Keeps the corner inset small enough for the notch: min(42/2 - 30/2, 12) = 6 in
                // the example above.
                textWidth = TypeScript.Math.min(this.shapeSize.height / 2 - metrics.width / 2, textWidth);
                this.pointerCenter = textWidth;
                pointerSize = metrics;
            }

            render.restoreTransform();
            _isChanged = false;
        }

        /// <summary>
        /// Does nothing until shapeSize exists, which happens after the first _refresh or
        /// _renderRefresh.
        /// </summary>
        public override void _draw(IRender render)
        {
            double pad;
            IRectangle keepinbox;
            double pointerCenter;
            double width;
            if ((this.shapeSize == null))
            {
                return;
            }

            render.beginTransform();
            {
                // The stroke width is read before the background style is applied, so the padding
                // uses the render's previous stroke width.
                width = render.strokeWidth.Value;
                _StyleUtility._applyAllStyle(render, this._buildBoundStyle());
                pad = width / 2;
                // Half the stroke is inset on every side so the outline's stroke stays inside
                // shapeSize.
                keepinbox = DrawingFactory.buildRectangle(pad * 1, pad * 1, this.shapeSize.width - pad * 2, this.shapeSize.height - pad * 2);
                // calculate draws the outline as a side effect and returns the body box without
                // the pointer strip.
                keepinbox = this.calculate(render, keepinbox);
                pointerCenter = this.pointerCenter;
                // Text goes at the body's left plus pad and pointerCenter, and its top plus pad,
                // at its measured size.
                keepinbox = DrawingFactory.buildRectangle(keepinbox.left + pad + pointerCenter, keepinbox.top + pad * 1, this._textSize.width, this._textSize.height);
            }

            render.restoreTransform();
            // Restored before laying out text, so the background styling does not carry into the
            // text shapes.
            var group = this._createTextBlock()._buildGraphicsShapes(keepinbox);
            foreach (var item in group)
            {
                item._draw(render);
            }
        }

        /// <summary>
        /// Traces the outline clockwise from the left edge: rounded corners, each a quadratic curve
        /// with its control point at the box corner, are joined by straight edges. One edge gets a
        /// triangular notch of pointerSize.width and a tip on the outer box. The path is saved to
        /// _innerPath and filled.
        /// </summary>
        private IRectangle calculate(IRender render, IRectangle bm)
        {
            // The body box starts as the whole inset box; the switch then removes the pointer
            // depth from the side that holds the notch.
            var contianerBox = bm.clone();
            var pointSize = pointerSize;
            var pointerInCenter = bm.center;
            // The tip sits on the edge opposite the enum's name: bottom puts it on the top edge,
            // top on the bottom, right on the left and left on the right, all centred on that
            // edge.
            switch (pointerType)
            {
                case BubblePointerType.bottom:
                    {
                        contianerBox.top += pointSize.height;
                        contianerBox.height -= pointSize.height;
                        pointerInCenter.y = bm.top;
                        break;
                    }
                case BubblePointerType.right:
                    {
                        contianerBox.left += pointSize.height;
                        contianerBox.width -= pointSize.height;
                        pointerInCenter.x = bm.left;
                        break;
                    }
                case BubblePointerType.left:
                    {
                        contianerBox.width -= pointSize.height;
                        pointerInCenter.x = bm.right;
                        break;
                    }
                default:
                    {
                        contianerBox.height -= pointSize.height;
                        pointerInCenter.y = bm.bottom;
                        break;
                    }
            }

            // pointerCenter is both the corner inset and the distance of each curve's end from its
            // corner.
            var pointerCenter = this.pointerCenter;
            var buildCommand = _PathCommandBuilder._defaultPathCommandBuilder;
            var commands = new System.Collections.Generic.List<IPathCommand>();
            // Starts on the left edge, pointerCenter below the top-left corner, so the first curve
            // rounds that corner.
            var pointer = DrawingFactory.buildPoint(contianerBox.left, contianerBox.top + pointerCenter);
            commands.Add(buildCommand._buildMoveToPathCommand(pointer.x, pointer.y));
            pointer.x = contianerBox.left + pointerCenter;
            pointer.y = contianerBox.top;
            commands.Add(buildCommand._buildQuadraticCurveToPathCommand(contianerBox.left, contianerBox.top, pointer.x, pointer.y));
            // Top-edge notch, drawn left to right: from half the notch width left of the tip, out
            // to the tip, then one notch width further right.
            if ((pointerType == BubblePointerType.bottom))
            {
                pointer.x = pointerInCenter.x - pointSize.width / 2;
                commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
                commands.Add(buildCommand._buildLineToPathCommand(pointerInCenter.x, pointerInCenter.y));
                pointer.x += pointSize.width;
                commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
            }

            pointer.x = contianerBox.right - pointerCenter;
            commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
            pointer.x = contianerBox.right;
            pointer.y = contianerBox.top + pointerCenter;
            commands.Add(buildCommand._buildQuadraticCurveToPathCommand(contianerBox.right, contianerBox.top, pointer.x, pointer.y));
            // Right-edge notch, drawn top to bottom around the tip placed at bm.right.
            if ((pointerType == BubblePointerType.left))
            {
                pointer.y = pointerInCenter.y - pointSize.width / 2;
                commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
                commands.Add(buildCommand._buildLineToPathCommand(pointerInCenter.x, pointerInCenter.y));
                pointer.y += pointSize.width;
                commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
            }

            pointer.y = contianerBox.bottom - pointerCenter;
            commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
            pointer.x = contianerBox.right - pointerCenter;
            pointer.y = contianerBox.bottom;
            commands.Add(buildCommand._buildQuadraticCurveToPathCommand(contianerBox.right, contianerBox.bottom, pointer.x, pointer.y));
            // Bottom-edge notch, drawn right to left because the path runs back along the bottom.
            if ((pointerType == BubblePointerType.top))
            {
                pointer.x = pointerInCenter.x + pointSize.width / 2;
                commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
                commands.Add(buildCommand._buildLineToPathCommand(pointerInCenter.x, pointerInCenter.y));
                pointer.x -= pointSize.width;
                commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
            }

            pointer.x = contianerBox.left + pointerCenter;
            commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
            pointer.x = contianerBox.left;
            pointer.y = contianerBox.bottom - pointerCenter;
            commands.Add(buildCommand._buildQuadraticCurveToPathCommand(contianerBox.left, contianerBox.bottom, pointer.x, pointer.y));
            // Left-edge notch, drawn bottom to top, before the path closes at its start point.
            if ((pointerType == BubblePointerType.right))
            {
                pointer.y = pointerInCenter.y + pointSize.width / 2;
                commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
                commands.Add(buildCommand._buildLineToPathCommand(pointerInCenter.x, pointerInCenter.y));
                pointer.y -= pointSize.width;
                commands.Add(buildCommand._buildLineToPathCommand(pointer.x, pointer.y));
            }

            // Closing returns to the starting point on the left edge, so the outline is one closed
            // figure.
            commands.Add(buildCommand._buildClosePathCommand());
            // Stored so _paths can hand the same outline to the base class.
            this._innerPath = _PathBuilder._defaultPathBuilder._buildPath(commands);
            render.drawPath(this._innerPath, Options.PathFillType.evenOdd, Options.LineCap.Unspecified, Options.LineJoin.Unspecified, null, null);
            return contianerBox;
        }

        /// <summary>
        /// Points outside the local box from 0,0 up to shapeSize (right and bottom edges excluded)
        /// are rejected before the base class check runs.
        /// </summary>
        public override bool _contain(IPoint pt)
        {
            var shapeSize = this.shapeSize;
            {
                if (pt.x < 0 || pt.y < 0 || pt.x >= shapeSize.width || pt.y >= shapeSize.height)
                {
                    return (false);
                }

                return base._contain(pt);
            }
        }
    }
}
