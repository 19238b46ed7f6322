/*
 * Lays out and draws a rectangular box annotation that holds a multi-line text block, with an
 * optional symbol placed to the left of the text. Layout measures the text against either the
 * fixed width or the maximum width, sizes the box to fit, and stores the symbol size and text in
 * the transform info. Rendering reads that info back, draws the box through the base class,
 * centres the text vertically, and writes the symbol rectangle into the render context.
 * _afterRender then draws the symbol from that rectangle and clears it, so the symbol only appears
 * when _renderAnnotation has run first.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleBoxTextSymbolAnnotation :_RectangleBoxRectangleAnnotation
    {
        /// <summary>
        /// Used as the maximum width until a positive maxWidth is assigned.
        /// </summary>
        readonly private double _defaultMaxWidth = 30;
        /// <summary>
        /// Gap between the symbol and the text; _paddingLeft adds it to the left padding whenever a
        /// symbol is shown.
        /// </summary>
        readonly private double _offset = 28;
        private string _textContent;
        readonly private _TextAnnotationSymbol _textAnnotationSymbol;
        private double _maxWidth;
        readonly private TextOverflow? _overflow;
        readonly private HAlign? _textAlign;

        private double? _fixedWidth;
        public double? fixedWidth {
            get
            {
                return this._fixedWidth;
            }
            set
            {
                // A null, zero or negative value clears the fixed width, so layout falls back to
                // maxWidth.
                if(value == null) {
                    this._fixedWidth = null;
                }
                else if(value > 0) {
                    this._fixedWidth = value;
                }
                else {
                    this._fixedWidth = null;
                }
            }
        }
        public double maxWidth
        {
            get
            {
                return this._maxWidth;
            }
            set
            {
                // NaN, zero and negative values are ignored, and the previous width stays in
                // place.
                if(!Functions.isNaN(value) && value > 0)
                {
                    this._maxWidth = value;
                }
            }
        }
        //
        // For text
        //
        public string _text(string value = null) { if(value != null) this._textContent = value; return this._textContent; }

        /// <summary>
        /// Returns the left padding plus room for the symbol. It prefers the symbol size that
        /// layout stored in the transform info and falls back to the symbol's own size. For
        /// example, a padding of 5 and a symbol 10 wide give 5 + 10 + 28 = 43.
        /// </summary>
        protected override double _paddingLeft()
        {
            var left = 0.0;
            if(_padding != null)
            {
                if(_padding.left != null)
                {
                    left = _padding.left.value;
                }
            }
            if(this._textAnnotationSymbol._available())//symbol info
            {
                var s = (object)this._getMatrixTransformInfo() as IBoxTextSymbolTransformInfo;
                if(s._getSymbolSize() != null)
                {
                    left += s._getSymbolSize().width + this._offset;
                }
                else
                {
                    left += this._textAnnotationSymbol.size.width + this._offset;
                }
            }

            return left;
        }


        public ITextPlotTextSymbolOption symbol {
            get { return this._textAnnotationSymbol.symbol; }
            set { this._textAnnotationSymbol.symbol = value;}
            }
        public _RectangleBoxTextSymbolAnnotation(
            IPaddingOption margin,
            IPaddingOption padding,
            AnnotationPosition postion,
            Placement placement,
            TextOverflow? overflow,
            HAlign? textAlignment
            ) : base(margin, padding, postion, placement, AnnotationAlign.Left, AnnotationAlign.Top)
        {
            // The symbol object is created here, and its option is assigned later through the
            // symbol property.
            this._maxWidth = this._defaultMaxWidth;
            this._overflow = overflow;
            this._textAlign = textAlignment;
            this._textAnnotationSymbol = new _TextAnnotationSymbol(null);    
        }

        /// <summary>
        /// When no overflow mode is given, Ellipsis is used.
        /// </summary>
        protected TextOverflow _textOverflow() => _EnumExtension._toNonNullEnum(this._overflow, TextOverflow.Ellipsis);
        /// <summary>
        /// An explicit alignment always wins. Otherwise text is left-aligned under Ellipsis
        /// overflow and centred under any other overflow mode.
        /// </summary>
        protected HAlign _textAlignment()
        {
            if(this._textOverflow() == TextOverflow.Ellipsis)
            {
                return _EnumExtension._toNonNullEnum(this._textAlign, HAlign.Left);
            }
            return _EnumExtension._toNonNullEnum(this._textAlign, HAlign.Center);
        }

        //
        // For Overridables 
        //
        protected override IMatrixTransformInfo _createTransformInfo() { return new _BoxTextSymbolTransformInfo(); }

        protected override void _layoutAnnotation(IRender render, IAttachmentAgent agent, IRenderContext context)
        {
            // With null or empty text, nothing is laid out: the size and transform info keep their
            // earlier values and the base layout is skipped.
            if(this._textContent != null && this._textContent != "")
            {
                var text = this._textContent;
                double symbolHeight = 0;
                if(_textAnnotationSymbol._available())
                {
                    symbolHeight = this._textAnnotationSymbol.size.height;
                }

                //
                //calculate height and width by size, text, style.
                //
                IMultiLineStringMetricsResult size;
                var fW = fixedWidth;
                if(fW != null)
                {
                    var w = (double)fW.Value;
                    // Text is measured inside the width minus the stroke so that it fits within
                    // the border. The height is the taller of the text and the symbol, plus the
                    // stroke. For example, a fixed width of 100, a stroke of 2, text 14 high and a
                    // symbol 20 high give a box 100 by 22.
                    size = render.measureMultiLineString(text, w - this._strokeWidth(), this._textOverflow(), null);
                    var height = size.size.height > symbolHeight ? size.size.height : symbolHeight;
                    this.height = height + _strokeWidth();
                    this.width = w;
                }
                else
                {
                    var max = (double)maxWidth;
                    size = render.measureMultiLineString(text, max - this._strokeWidth(), this._textOverflow(), null);
                    var height = size.size.height > symbolHeight ? size.size.height : symbolHeight;
                    this.height = height + _strokeWidth();
                    // The box shrinks to the text width plus the stroke but never exceeds the
                    // maximum. With max 30, text 12 wide and a stroke of 2, the width becomes 14.
                    this.width = Math.min(size.size.width + _strokeWidth(), max);
                }

                var t = (object)this._getMatrixTransformInfo() as IBoxTextSymbolTransformInfo;
                //
                //assign values
                //
                t._setSymbolSize(this._textAnnotationSymbol.size.width, this._textAnnotationSymbol.size.height);
                t._setText(this._textContent);

                // The base layout runs only after width and height have been set above.
                base._layoutAnnotation(render, agent, context);
            }
        }

        protected override void _afterRender(IRender render, IRenderContext context)
        {
            // With no transform info or no connection point there is nothing to attach to, and
            // even a pending symbol rectangle is left in the context.
            if(__transformInfo() == null || __transformInfo()._getConnectionPoint() == null)
            {
                return;
            }
            //
            // draw symbol.
            //
            var annotationSymbolRect = context._textAnnotationSymbolRect;
            IStyle symbolStyle = null;
            void __drawSymbol(IRender a)
            {
                this._textAnnotationSymbol._render(a, annotationSymbolRect, symbolStyle);
            }
            if(this._textAnnotationSymbol._available())
            {
                
                if(annotationSymbolRect != null && annotationSymbolRect.width > 0)//width > 0
                {
                    // The symbol style is built only for a rectangle with positive width. The
                    // symbol's style option is applied, and the symbol drawn, only when its height
                    // is also positive.
                    symbolStyle = _StyleUtility._buildStyle(null, "", null, "", 1, null, null);
                    if(annotationSymbolRect.height > 0)
                    {
                        _OptionUtility._applyStyleOption(symbolStyle, symbol.style);
                        // Drawn with the annotation matrix so that the symbol follows the same
                        // transform as the box.
                        render.drawGroup(null, null, _matrix, new CallbackGroupContentDraw(__drawSymbol));
                    }
                }
            }

            if(annotationSymbolRect != null)
            {
                // Cleared so that a later annotation cannot draw a symbol from this one's
                // rectangle.
                context._textAnnotationSymbolRect = null;
            }
        }
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            // Drawing needs transform info carrying both text and a connection point; otherwise
            // nothing, not even the box, is drawn.
            var t = (object)this._getMatrixTransformInfo() as IBoxTextSymbolTransformInfo;
            if(t != null )
            {
                if (t._getText() != null)
                {
                    if (t._getConnectionPoint() != null)
                    {
                        var strokeWidth = this._strokeWidth();
                        var overflow = this._textOverflow();
                        // The text origin sits inside the border by half the stroke plus the
                        // padding. The left padding already includes the symbol width and offset.
                        var top1 = base.top + strokeWidth / 2 + this._paddingTop();
                        var left1 = base.left + strokeWidth / 2 + this._paddingLeft();
                        var maxWidth1 = t._getWidth() - strokeWidth;
                        var maxHeight1 = t._getHeight() - strokeWidth;
                        var textMeasureResult = render.measureMultiLineString(t._getText(), maxWidth1, overflow, null);
                        // Centres the text vertically and clamps at 0, so text taller than the box
                        // starts at the top. With an interior height of 40 and text 20 high, the
                        // offset is 10.
                        var y1 = top1 + Math.max((maxHeight1 - textMeasureResult.size.height) / 2, 0);
                        var textRect = DrawingFactory.buildRectangle(left1, y1, maxWidth1, textMeasureResult.size.height);

                        // The box is drawn before the text so the text lies on top. It is drawn
                        // even when the interior width or height is not positive.
                        base._renderAnnotation(render, context);

                        if (maxWidth1  > 0)
                        {
                            if(maxHeight1 > 0)
                            {
                                void __drawText(IRender a)
                                {
                                    a.drawMultiLineString(t._getText(), textRect, overflow, this._textAlignment());
                                }
                                void __drawRect(IRender a)
                                {
                                    //
                                    //draw rect
                                    //
                                    IRegion region = null;
                                    // A clip region is built only when the measured text exceeds
                                    // the interior; otherwise the group gets no region.
                                    if (textMeasureResult.size.width > maxWidth1 || textMeasureResult.size.height > maxHeight1)
                                    {
                                        region = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(left1, top1, maxWidth1, maxHeight1);
                                    }

                                    CallbackGroupContentDraw cb = new CallbackGroupContentDraw(__drawText);
                                    a.drawGroup(null, region, null, cb);
                                    //
                                    //symbol position.
                                    //
                                    if (this._textAnnotationSymbol._available())//symbol info
                                    {
                                        // Centres the symbol vertically within the interior
                                        // height, using the size stored during layout.
                                        var blockTop = (top1 + (maxHeight1 - t._getSymbolSize().height) / 2);

                                        //
                                        // calculate
                                        //
                                        var lineOffset = 0.0;
                                        if(_padding != null)
                                        {
                                            if(_padding.left != null)
                                            {
                                                lineOffset = _padding.left.value;
                                            }
                                        }
                                        // The symbol's x position uses only the stroke and the
                                        // left padding, without the offset, so it fills the space
                                        // that _paddingLeft reserved ahead of the text.
                                        var symbolRect1 = DrawingFactory.buildRectangle(this.left + this._strokeWidth() / 2 + lineOffset, blockTop, t._getSymbolSize().width, t._getSymbolSize().height);
                                        
                                        //
                                        // assignment.
                                        //
                                        context._textAnnotationSymbolRect = symbolRect1;

                                    }
                                }

                                render.drawGroup(null, null, _matrix, new CallbackGroupContentDraw(__drawRect));
                            }
                        }
                    }
                }
            }   
        }
    }
}
