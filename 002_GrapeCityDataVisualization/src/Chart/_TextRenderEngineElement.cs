/*
 * Holds one piece of text to draw later: the constructor stores the string, its position and a
 * copy of the text settings read from an IStyle, and draw hands those settings to the render
 * engine before rendering the string. Clipping and transform are passed to the base class and read
 * back in draw.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextRenderEngineElement : _RenderEngineElement, ITextRenderEngineElement, IRenderEngineElement
    {
        private string _s;
        private double _x;
        private double _y;
        /// <summary>
        /// Nullable settings keep null when the style leaves them unset, and that null is passed on
        /// to the engine unchanged.
        /// </summary>
        private double? _textOpacity;
        private string _textFill;
        private string _fontFamily;
        private string _fontSize;
        private string _fontWeight;
        private FontStyle? _fontStyle;
        private bool? _textOverline;
        private bool? _textLineThrough;
        private bool? _textUnderline;
        private TextWritingMode? _textWritingMode;

        /// <summary>
        /// Style values are read once here, so later changes to the IStyle object do not reach this
        /// element; style must not be null.
        /// </summary>
        public _TextRenderEngineElement(IRenderEngineElementParent parent, string s, double x, double y, IStyle style, IRegion clipping, IMatrix transform)
            : base(parent, clipping, transform)
        {
            this.s = s;
            this.x = x;
            this.y = y;
            this.textOpacity = style.textOpacity;
            this.textFill = style.textFill;
            this.fontFamily = style.fontFamily;
            this.fontSize = style.fontSize;
            this.fontWeight = style.fontWeight;
            this.fontStyle = style.fontStyle;
            this.textOverline = style.textOverline;
            this.textLineThrough = style.textLineThrough;
            this.textUnderline = style.textUnderline;
            this.textWritingMode = style.textWritingMode;
        }

        /// <summary>
        /// The string and position have private setters, so they stay fixed after construction,
        /// while the text settings below can still be changed before draw.
        /// </summary>
        public string s { get => _s; private set => _s = value; }

        public double x { get => _x; private set => _x = value; }

        public double y { get => _y; private set => _y = value; }

        public double? textOpacity { get => _textOpacity; set => _textOpacity = value; }

        public string textFill { get => _textFill; set => _textFill = value; }

        public string fontFamily { get => _fontFamily; set => _fontFamily = value; }

        public string fontSize { get => _fontSize; set => _fontSize = value; }

        public string fontWeight { get => _fontWeight; set => _fontWeight = value; }

        public FontStyle? fontStyle { get => _fontStyle; set => _fontStyle = value; }

        public bool? textOverline { get => _textOverline; set => _textOverline = value; }

        public bool? textLineThrough { get => _textLineThrough; set => _textLineThrough = value; }

        public bool? textUnderline { get => _textUnderline; set => _textUnderline = value; }

        public TextWritingMode? textWritingMode { get => _textWritingMode; set => _textWritingMode = value; }

        /// <summary>
        /// All ten text settings are assigned, null ones included, before renderString. This way,
        /// values an earlier element left on the shared engine are replaced for this string.
        /// </summary>
        public override void draw(IRenderEngineApi renderEngine)
        {
            renderEngine.fontFamily = this.fontFamily;
            renderEngine.fontSize = this.fontSize;
            renderEngine.fontWeight = this.fontWeight;
            renderEngine.fontStyle = this.fontStyle;
            renderEngine.textUnderline = this.textUnderline;
            renderEngine.textLineThrough = this.textLineThrough;
            renderEngine.textOverline = this.textOverline;
            renderEngine.textWritingMode = this.textWritingMode;
            renderEngine.textOpacity = this.textOpacity;
            renderEngine.textFill = this.textFill;
            renderEngine.renderString(this.s, this.x, this.y, clipping, transform);
        }
    }
}
