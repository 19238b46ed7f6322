/*
 * Lays out and draws a rectangular annotation box that holds wrapped text and, optionally, a
 * symbol to the left of the text. Layout measures the text against either a fixed width or a
 * capped maximum width and sizes the box from the taller of text and symbol. It then stores the
 * symbol size and the text in the transform info, which rendering reads later. Rendering draws the
 * box, then the text, clipped to the inner area when it overflows, and leaves the symbol rectangle
 * in the render context. The after-render step draws the symbol there and clears that context
 * slot, so it depends on the render step running first.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _RectangleBoxTextSymbolAnnotation : _RectangleBoxRectangleAnnotation
    {
        /// <summary>
        /// Null, zero and negative values all clear the fixed width, so layout falls back to the
        /// capped maximum width; only positive values are kept.
        /// </summary>
        public double? fixedWidth
        {
            get { return this._fixedWidth; }
            set
            {
                if (value == null)
                {
                    this._fixedWidth = null;
                }
                else
                {
                    if (value > 0)
                    {
                        this._fixedWidth = value;
                    }
                    else
                    {
                        this._fixedWidth = null;
                    }
                }
            }
        }

        /// <summary>
        /// NaN, zero and negative values are ignored, and the previous value (initially 200) stays.
        /// </summary>
        public double maxWidth
        {
            get { return this._maxWidth; }
            set
            {
                if (!Functions.isNaN((double?)value) && value > 0)
                {
                    this._maxWidth = value;
                }
            }
        }

        /// <summary>
        /// Acts as getter and setter in one: a null argument leaves the text unchanged and just
        /// returns it. An empty string is stored, which later makes layout skip the box.
        /// </summary>
        public string _text(string value = null)
        {
            if (value != null)
            {
                this._textContent = value;
            }
            return this._textContent;
        }

        /// <summary>
        /// When a symbol is shown, left padding grows by the symbol width plus 4 * 7, so the text
        /// starts to the right of the symbol. The size recorded in the transform info is preferred
        /// over the symbol's own size. For example, padding 5 and symbol width 12 give 5 + 12 + 28
        /// = 45.
        /// </summary>
        protected override double _paddingLeft()
        {
            double result = 0;
            if (_padding != null)
            {
                if (_padding.left != null)
                {
                    result = _padding.left.value;
                }
            }
            if (_symbol._available())
            {
                var s = _getMatrixTransformInfo() as IBoxTextSymbolTransformInfo;
                if (s._getSymbolSize() != null)
                {
                    result += s._getSymbolSize().width + 4 * 7;
                }
                else
                {
                    result += _symbol.size.width + 4 * 7;
                }
            }
            return result;
        }

        public ITextPlotTextSymbolOption symbol { get { return _symbol.symbol; } set { _symbol.symbol = value; } }

        /// <summary>
        /// The alignments passed to the base are fixed to end and start. The symbol wrapper is
        /// built with a null argument until the symbol property is set.
        /// </summary>
        public _RectangleBoxTextSymbolAnnotation(IPaddingOption margin, IPaddingOption padding, AnnotationPosition postion, Placement placement, TextOverflow? overflow, HAlign? textAlignment) : base(margin, padding, postion, placement, AnnotationAlign.end, AnnotationAlign.start)
        {
            _symbol = new TextAnnotationSymbol(null);
            this._textAlign = textAlignment;
            this._overflow = overflow;
        }

        protected TextOverflow _textOverflow()
        {
            return _overflow._toNonNullEnum(TextOverflow.none);
        }

        /// <summary>
        /// Text with an overflow mode other than none defaults to left alignment, and text with no
        /// overflow mode defaults to middle; an explicit alignment always wins.
        /// </summary>
        protected HAlign _textAlignment()
        {
            if (_textOverflow() != TextOverflow.none)
            {
                return _textAlign._toNonNullEnum(HAlign.left);
            }
            return _textAlign._toNonNullEnum(HAlign.middle);
        }

        protected override IMatrixTransformInfo _createTransformInfo()
        {
            return new _BoxTextSymbolTransformInfo();
        }

        /// <summary>
        /// Does nothing for null or empty text, so the box keeps its earlier size and the base
        /// layout is not run.
        /// </summary>
        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            IMultiLineStringMetricsResult aMultiLineStringMetricsResult;
            if (_textContent != null && _textContent != "") {
                var s = this._textContent;
                double h = 0;
                if (_symbol._available()) {
                    h = this._symbol.size.height;
                }

                // A fixed width sets the box width exactly and only the height follows the text;
                // for example, fixed width 150 and stroke 2 measure the text in 148.
                if (this.fixedWidth != null) {
                    var browserWidth = (double)fixedWidth;
                    aMultiLineStringMetricsResult = render.measureMultiLineString(s, browserWidth - _strokeWidth(), _textOverflow(), null);
                    var additionalHeight = aMultiLineStringMetricsResult.size.height > h ? aMultiLineStringMetricsResult.size.height : h;
                    height = additionalHeight + _strokeWidth();
                    width = browserWidth;
                }
                else {
                    // Without a fixed width, the width shrinks to the measured text plus the
                    // stroke but never exceeds maxWidth; for example, text 80 wide, stroke 2 and
                    // max 200 give width 82.
                    var textMaxWidth = maxWidth;
                    aMultiLineStringMetricsResult = render.measureMultiLineString(s, textMaxWidth - _strokeWidth(), _textOverflow(), null);
                    double minHeight = 0;
                    if (aMultiLineStringMetricsResult.size.height <= h)
                    {
                        minHeight = h;
                    }
                    else
                    {
                        minHeight = aMultiLineStringMetricsResult.size.height;
                    }
                    height = minHeight + _strokeWidth();
                    width = Math.min(aMultiLineStringMetricsResult.size.width + _strokeWidth(), textMaxWidth);
                }

                // The transform info is filled before the base layout runs, so later padding and
                // render calculations see the current symbol size and text.
                var boxTransformInfo = _getMatrixTransformInfo() as IBoxTextSymbolTransformInfo;
                boxTransformInfo._setSymbolSize(_symbol.size.width, _symbol.size.height);
                boxTransformInfo._setText(_textContent);

                base._layoutAnnotation(render, agent, context);
            }
        }

        /// <summary>
        /// Draws the symbol with the annotation matrix into the rectangle that the render step left
        /// in the context. The rectangle is then cleared so a later annotation does not reuse it.
        /// </summary>
        protected override void _afterRender(IRender render, IRenderContext context)
        {
            // With no connection point nothing is drawn, and the context rectangle is left as it
            // is.
            if (__transformInfo()._getConnectionPoint() == null) {
                return;
            }

            var symbolRectangle = context._textAnnotationSymbolRect;
            if (_symbol._available())
            {
                if (symbolRectangle != null && symbolRectangle.width > 0)
                {
                    // A default style is built first and then overridden by any style set on the
                    // symbol option.
                    var style = _StyleUtility._buildStyle(default(double?), "", default(double?), "", 1, null, default(bool?));
                    _OptionUtility._applyStyleOption(style, symbol.style);
                    if (symbolRectangle.height > 0)
                    {
                        render.drawGroup(null, null, _matrix, new CallbackGroupContentDraw((IRender a) =>
                        {
                            _symbol._render(a, symbolRectangle, style);
                        }));
                    }
                }
            }
            if (symbolRectangle != null) {
                context._textAnnotationSymbolRect = null;
            }
        }

        /// <summary>
        /// The transform info sizes minus the stroke width give the inner area, which is used both
        /// for measuring and for clipping.
        /// </summary>
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            var boxTransformInfo = _getMatrixTransformInfo() as IBoxTextSymbolTransformInfo;
            if (boxTransformInfo._getText() == null || boxTransformInfo._getConnectionPoint() == null) {
                return;
            }

            var s = _strokeWidth();
            var height = boxTransformInfo._getHeight() - s;
            var width = boxTransformInfo._getWidth() - s;
            var textOverflow = _textOverflow();

            var aMultiLineStringMetricsResult = render.measureMultiLineString(boxTransformInfo._getText(), width, textOverflow, null);
            var r = top + s / 2 + _paddingTop();
            // Text is centred vertically in the inner area but never placed above its top: an area
            // 60 high with text 20 high gives an offset of 20, and text 30 high in an area 20 high
            // gives 0.
            var textTop = r + Math.max((height - aMultiLineStringMetricsResult.size.height) / 2, 0);
            var l = left + s / 2 + _paddingLeft();
            var aRectangle = DrawingFactory.buildRectangle(l, textTop, width, aMultiLineStringMetricsResult.size.height);

            // A zero or negative inner width draws nothing; a zero height still draws the text but
            // skips the base render.
            if (width <= 0) {
                return;
            }
            if (height > 0) {
                base._renderAnnotation(render, context);
            }

            render.drawGroup(
                null, null, _matrix,
                new CallbackGroupContentDraw(
                    (IRender a) =>
                    {
                        IRegion aRegion = null;
                        // A clip region is added only when the measured text exceeds the inner
                        // area, so text that fits is drawn unclipped.
                        if (aMultiLineStringMetricsResult.size.width > width || aMultiLineStringMetricsResult.size.height > height)
                        {
                            aRegion = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(l, r, width, height);
                        }
                        a.drawGroup(null, aRegion, null, new CallbackGroupContentDraw(
                            (IRender row) =>
                            {
                                row.drawMultiLineString(boxTransformInfo._getText(), aRectangle, textOverflow, _textAlignment());
                            }));
                        if (_symbol._available())
                        {
                            // The symbol is centred vertically and placed at the left padding,
                            // inside the space that _paddingLeft reserved. It is only recorded
                            // here and drawn later in _afterRender.
                            var symboleTop = r + (height - boxTransformInfo._getSymbolSize().height) / 2;
                            double padding = 0;
                            if (_padding != null)
                            {
                                if (_padding.left != null)
                                {
                                    padding = _padding.left.value;
                                }
                            }
                            var symbolRectangle = DrawingFactory.buildRectangle(
                                left + (_strokeWidth()) / 2 + padding,
                                symboleTop,
                                boxTransformInfo._getSymbolSize().width, boxTransformInfo._getSymbolSize().height);

                            context._textAnnotationSymbolRect = symbolRectangle;
                        }
                    }));
        }

        private string _textContent;
        private readonly TextAnnotationSymbol _symbol;
        private double _maxWidth = 200;
        private readonly TextOverflow? _overflow;
        private readonly HAlign? _textAlign;
        private double? _fixedWidth;
    }
    
}
