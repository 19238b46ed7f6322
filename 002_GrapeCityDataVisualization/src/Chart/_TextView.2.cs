/*
 * Lays out and draws one piece of text inside a padded rectangle view. Measuring and layout both
 * go through a lazily built text block. That block is created from the text, overflow, alignment,
 * word separators and a style that merges defaults, the constructor style and the external style.
 * Changing the external style discards the block, so the next use rebuilds it. Measuring returns a
 * zero size for empty text and otherwise clamps the measured size to the suggested size. Layout
 * turns the block into graphics shapes, and drawing restyles each shape, adding the hover style
 * while hovered, before drawing it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextView : _RectangleView<IView>, ITextView
    {
        readonly TextOverflow textOverflow;
        readonly IPaddingOption textPadding;
        readonly HAlign hAlign;
        readonly VAlign vAlign;
        readonly HAlign? _textAlignment;
        readonly List<string> _wordSeparators;
        readonly IStyle style;
        readonly IStyle hoverStyle;
        bool isHover = false;

        /// <summary>
        /// Set through _externalStyle and merged last into the default style, so its values win
        /// over the constructor style.
        /// </summary>
        IStyle externalStyle = null;

        /// <summary>
        /// Filled by _layoutInnerContent; drawing before any layout draws no text shapes.
        /// </summary>
        List<ITextGraphicsShape> textGraphicsShapes = new List<ITextGraphicsShape>();
        /// <summary>
        /// Cached text block; null means it is rebuilt from the current fields on the next
        /// _getTextBlock call.
        /// </summary>
        ITextBlock? textBlock = null;

        /// <summary>
        /// Holds the unclamped result of the last _measure, or a zero size when the text was empty.
        /// </summary>
        IRectangleViewMetricsResult? measureInfo = null;

        public _TextView(IView ownerView,
            string text,
            TextOverflow textOverflow = TextOverflow.Clip,
            IPaddingOption? textPadding = null,
            HAlign hAlign = HAlign.Center,
            VAlign vAlign = VAlign.Middle,

            IStyle? style = null,
            IStyle? hoverStyle = null,
            HAlign? textAlignment = null,
            List<string>? wordSeparators = null
        ) : base(ownerView)
        {
            this.text = text;
            this.externalStyle = null;

            this.textOverflow = textOverflow;
            this.textPadding = textPadding;
            this.hAlign = hAlign;
            this.vAlign = vAlign;

            this._textAlignment = textAlignment;
            this._wordSeparators = wordSeparators;
            this.style = style;
            this.hoverStyle = hoverStyle;
        }

        private ITextBlock _getTextBlock()
        {
            // The block captures the style when it is built, so a later external style only takes
            // effect because its setter resets this field.
            if (this.textBlock == null)
            {
                this.textBlock = new _TextBlock(text,
                    this._buildDefaultStyle(),
                    this.textOverflow,
                    this.hAlign,
                    this.vAlign,
                    this._textAlignment,
                    this._wordSeparators);
            }
            return this.textBlock;
        }

        private string _text = null!;

        public string text
        {
            get
            {
                return this._text;
            }
            private set
            {
                this._text = value;
            }
        }

        public IStyle? _externalStyle
        {
            get
            {
                return this.externalStyle;
            }
            set
            {
                // Interface-typed operands compare by reference, so assigning the same object
                // again does nothing, and edits made inside an already assigned style object do
                // not rebuild the block.
                if (this.externalStyle != value)
                {
                    this.externalStyle = value;
                    this.textBlock = null;
                }
            }
        }

        public IRectangleViewMetricsResult? _getMeasureInfo()
        {
            return this.measureInfo;
        }

        public bool _isHover()
        {
            return this.isHover;
        }

        public void _updateHover(bool value)
        {
            // Only the flag changes; the new state reaches the screen when _drawView next restyles
            // the shapes.
            if (this.isHover != value)
            {
                this.isHover = value;
            }
        }

        public override IRectangleViewMetricsResult _measure(IRender render, ISize? suggestedSize)
        {
            // Empty text skips the base measure and the text block entirely.
            if (_Utility._isNullOrEmptyString(text))
            {
                this.measureInfo = new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
                return this.measureInfo;
            }

            this.measureInfo = base._measure(render, suggestedSize);
            // Cloned so that clamping leaves the size stored in measureInfo untouched.
            var size = this.measureInfo._size.clone();

            if (suggestedSize != null)
            {
                // Example: a measured size of 120x30 with a suggested size of 80x-5 gives 80x0.
                // Negative suggestions count as zero, and the result never grows past the measured
                // size.
                size.width = Math.min(Math.max(suggestedSize.width, 0), size.width);
                size.height = Math.min(Math.max(suggestedSize.height, 0), size.height);
            }

            return new _RectangleViewMetricsResult(size);
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize? suggestedSize)
        {
            // Delegates to the cached text block, so measuring and layout work from the same
            // block.
            return this._getTextBlock()._measure(render, suggestedSize);
        }

        protected override string _getClassName()
        {
            return "";
        }

        protected override IPaddingOption? _paddings()
        {
            return this.textPadding;
        }

        /// <summary>
        /// Falls back to HorizontalTb when there is no style or the style sets no writing mode.
        /// </summary>
        protected TextWritingMode _writingMode()
        {
            if (this.style != null && this.style.textWritingMode != null)
            {
                return _EnumExtension._toNonNullEnum<TextWritingMode>(this.style.textWritingMode, TextWritingMode.HorizontalTb);
            }

            return TextWritingMode.HorizontalTb;
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Rebuilt on every layout so the shapes match the rectangle passed in.
            this.textGraphicsShapes = this._getTextBlock()._buildGraphicsShapes(rectangle);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            base._drawView(render, context);
            foreach (var item in textGraphicsShapes)
            {
                // Each shape's style is rebuilt before drawing, so hover changes show without a
                // new layout.
                _applyDefaultStyle(item._getStyle());
                item._draw(render);
            }
        }

        private IStyle _buildDefaultStyle()
        {
            // Defaults are no fill, a black stroke of width zero, font size 14 and black text. The
            // constructor style is applied over these, and then the external style over both.
            var textStyle = _StyleUtility._buildStyle();
            textStyle.fill = _CssColor._none();
            textStyle.stroke = new _CssColor("black");
            textStyle.strokeWidth = 0;
            textStyle.fontFamily = null;
            textStyle.fontSize = "14";
            textStyle.textFill = "black";

            _StyleUtility._applyAllStyle(textStyle, this.style);
            _StyleUtility._applyAllStyle(textStyle, this._externalStyle);

            return textStyle;
        }

        private void _applyDefaultStyle(IStyle style)
        {
            // Clearing first drops values left from an earlier hover state, so leaving hover
            // restores the plain style.
            _StyleUtility._clearAllStyle(style);

            _StyleUtility._applyAllStyle(style, this._buildDefaultStyle());

            if (this._isHover())
            {
                if (this.hoverStyle != null)
                {
                    _StyleUtility._applyAllStyle(style, this.hoverStyle);
                }
            }
        }

        protected override IStyle _getStyle()
        {
            // Built once for the view's own box: no fill, the default border, then the constructor
            // style. Unlike the text shapes, it ignores the external and hover styles.
            if (this._style == null)
            {
                this._style = _StyleUtility._buildStyle();

                _StyleUtility._applyFill(this._style, _CssColor._none());

                _StyleUtility._applyStyle(this._style, _ViewUtility._defaultBorderStyle());
                _StyleUtility._applyStyle(this._style, this.style);
            }

            return this._style;
        }
    }
}
