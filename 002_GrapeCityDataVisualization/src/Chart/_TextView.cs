/*
 * Draws a single string as a chart view by way of a _TextBlock, which is built from the text,
 * overflow, alignment, word separators and a layered style. The block is created on first use and
 * kept until a different external style is assigned. Work runs in order: _measure sizes the view,
 * _layoutInnerContent turns the block into shapes for the given rectangle, and _drawView paints
 * the base view and then each shape. The hover flag affects only how shapes are styled at draw
 * time, and the view's box style is built separately from the text style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// @internal
    /// @beta
    public class _TextView : _RectangleView<IView>, ITextView
    {
        #region members
        /// <summary>
        /// Filled by _layoutInnerContent and empty until then, so a draw before layout paints only
        /// the base view.
        /// </summary>
        List<ITextGraphicsShape> shapes = new List<ITextGraphicsShape>();
        /// @internal
        private bool _hover;
        /// @internal
        private ITextBlock _textBlock;
        /// @internal
        private IRectangleViewMetricsResult _metricsResult;

        /// @internal
        private readonly TextOverflow _textOverflow;
        /// @internal
        private readonly IPaddingOption _textPadding;
        /// @internal
        private readonly HAlign _hAlign;
        /// @internal
        private readonly VAlign _vAlign;
        /// @internal
        private readonly HAlign? _textAlignment;
        /// @internal
        private readonly List<string> _wordSeparators;
        /// @internal
        private readonly IStyle _defaultStyle;
        /// @internal
        private readonly IStyle _defaultHoverStyle;
        /// @internal
        private string _textValue;

        /// @internal
        private IStyle _externalStyleValue;
        #endregion

        #region constructor
        /// @internal
        /// @beta        
        public _TextView(IView ownerView, string text, TextOverflow textOverflow = TextOverflow.Clip, IPaddingOption textPadding = null, HAlign hAlign = HAlign.Center, VAlign vAlign = VAlign.Middle, IStyle style = null, IStyle hoverStyle = null, HAlign? textAlignment = null, List<string> wordSeparators = null)
            :base(ownerView)
        {
            // The setter is private, so the text is fixed after construction.
            this.text = text;

            this._externalStyleValue = null;
            this._textOverflow = textOverflow;
            // May be null; _paddings passes it on unchanged.
            this._textPadding = textPadding;
            this._hAlign = hAlign;
            this._vAlign = vAlign;
            this._textAlignment = textAlignment;
            this._wordSeparators = wordSeparators;
            this._defaultStyle = style;
            this._defaultHoverStyle = hoverStyle;
        }
        #endregion

        #region internal methods
        /// @internal
        /// @beta
        private ITextBlock _getText()
        {
            // Built once and reused; only a change of _externalStyle clears it, so the style
            // captured here can change.
            if (this._textBlock == null)
            {
                this._textBlock = new _TextBlock(this.text, this._buildTextStyle(), this._textOverflow, this._hAlign, this._vAlign, this._textAlignment, this._wordSeparators);
            }
            return this._textBlock;
        }
        #endregion

        #region ITextView
        /// @beta
        public string text
        {
            get
            {
                return this._textValue;
            }
            private set
            {
                this._textValue = value;
            }
        }

        /// @beta
        public IStyle _externalStyle
        {
            get
            {
                return this._externalStyleValue;
            }
            set
            {
                // Only a different reference clears the cached block; assigning the same style
                // keeps it.
                if (this._externalStyleValue != value)
                {
                    this._externalStyleValue = value;
                    this._textBlock = null;
                }
            }
        }

        /// @beta
        public IRectangleViewMetricsResult _getMeasureInfo()
        {
            return this._metricsResult;
        }
        #endregion

        #region IHoverView
        /// @beta
        public bool _isHover()
        {
            return this._hover;
        }

        /// @beta

        public void _updateHover(bool value)
        {
            // Only the flag changes here; the hover style shows on the next draw through
            // _applyTextStyle.
            if (this._hover != value)
            {
                this._hover = value;
            }
        }
        #endregion

        #region IRectangleViewMetrics
        /// @beta
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // Null or empty text measures as zero size without building a text block.
            if (_Utility._isNullOrEmptyString(this.text))
            {
                this._metricsResult = new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
                return this._metricsResult;
            }

            this._metricsResult = base._measure(render, suggestedSize);

            // The stored result keeps the full measured size; only the returned copy is clamped.
            var size = this._metricsResult._size.clone();

            if (suggestedSize != null)
            {
                // A negative suggestion becomes 0 before the smaller value is taken: a suggested
                // width of 80 against a measured 120 gives 80, and a suggested -5 gives 0.
                size.width = TypeScript.Math.min(TypeScript.Math.max(suggestedSize.width, 0), size.width);
                size.height = TypeScript.Math.min(TypeScript.Math.max(suggestedSize.height, 0), size.height);
            }

            return new _RectangleViewMetricsResult(size);
        }

        /// @internal
        /// @beta
        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            // Supplies the text block's measurement as the content size for the base rectangle
            // measure.
            return this._getText()._measure(render, suggestedSize);
        }
        #endregion

        #region internal methods
        /// @internal
        /// @beta
        protected override string _getClassName()
        {
            return "Text";
        }
        #endregion

        #region IRectangleLayout
        /// @internal
        protected override IPaddingOption _paddings()
        {
            return this._textPadding;
        }
        #endregion

        #region style related
        /// @internal
        /// @beta
        protected TextWritingMode _writingMode()
        {
            // Falls back to Horizontal when there is no default style or it sets no writing mode.
            if (this._defaultStyle != null)
            {
                if (this._defaultStyle.textWritingMode != null)
                {
                    return this._defaultStyle.textWritingMode._toNonNullEnum<TextWritingMode>(TextWritingMode.Horizontal);
                }
            }

            return TextWritingMode.Horizontal;
        }

        /// @internal
        /// @beta
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Shapes are rebuilt on each layout from the cached block, replacing the previous
            // list.
            this.shapes = this._getText()._buildGraphicsShapes(rectangle);
        }

        /// @internal
        /// @beta
        protected override void _drawView(IRender render, IRenderContext context)
        {
            base._drawView(render, context);

            foreach (var shape in this.shapes)
            {
                // Each shape's style is rebuilt before drawing, so a hover change since the last
                // draw is reflected.
                this._applyTextStyle((shape)._getStyle());
                shape._draw(render);
            }
        }

        /// @internal
        /// @beta
        private IStyle _buildTextStyle()
        {
            // Starts from a normal black text style, then sets no fill, a black stroke and zero
            // stroke width, and then applies the default style and the external style in that
            // order.
            var textStyle = _StyleUtility._buildTextStyle(null, null, "Normal", "Black");

            // Text's default style
            textStyle.fill = _CssColor._none();
            textStyle.stroke = new _CssColor( "Black");
            textStyle.strokeWidth = 0;

            _StyleUtility._applyAllStyle(textStyle, this._defaultStyle);

            _StyleUtility._applyAllStyle(textStyle, this._externalStyle);

            return textStyle;
        }

        /// @internal
        /// @beta
        private void _applyTextStyle(IStyle style)
        {
            // clear old style setting
            _StyleUtility._clearAllStyle(style);

            // apply default text style
            _StyleUtility._applyAllStyle(style, this._buildTextStyle());

            // The hover style goes on top only while hovered and only when one was given.
            if (this._isHover())
            {
                if (this._defaultHoverStyle != null)
                {
                    _StyleUtility._applyAllStyle(style, this._defaultHoverStyle);
                }
            }
        }

        /// @internal
        /// @beta
        protected override IStyle _getStyle()
        {
            // Built once and cached: border defaults, no fill, then the default style; this styles
            // the view's box, not the text shapes.
            if (this._style == null)
            {
                this._style = _StyleUtility._buildStyle();

                _StyleUtility._applyStyle(this._style, _ViewUtility._defaultBorderStyle());
                _StyleUtility._applyFill(this._style, _CssColor._none());

                _StyleUtility._applyStyle(this._style, this._defaultStyle); 
            }

            return this._style;
        }
        #endregion
    }
}
