/*
 * Holds a string to draw, its x/y position and the text-related style values read from an IStyle
 * at construction. Drawing sets those values as the render engine's current text state, then asks
 * the engine to render the string with the clipping region and transform passed to the base class.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextRenderEngineElement : _RenderEngineElement, ITextRenderEngineElement
    {
        public _TextRenderEngineElement(IRenderEngineElementParent parent, string s, double x, double y, IStyle style, IRegion clipping, IMatrix transform) : base(parent, clipping, transform)
        {
            this.s = s;
            this.x = x;
            this.y = y;
            // Style values are read once here, so later changes to the style object do not reach
            // this element, though each public setter can still override its value.
            textOpacity = style.textOpacity;
            textFill = style.textFill;
            fontFamily = style.fontFamily;
            fontSize = style.fontSize;
            fontStyle = style.fontStyle;
            fontWeight = style.fontWeight;
            textOverline = style.textOverline;
            textLineThrough = style.textLineThrough;
            textUnderline = style.textUnderline;
            textWritingMode = style.textWritingMode;
        }

        public string s { get; private set; }
        public double x { get; private set; }
        public double y { get; private set; }
        public double? textOpacity { get; set; }
        public string textFill { get; set; }
        public string fontFamily { get; set; }
        public string fontSize { get; set; }
        public string fontWeight { get; set; }
        public FontStyle? fontStyle { get; set; }
        public bool? textOverline { get; set; }
        public bool? textLineThrough { get; set; }
        public bool? textUnderline { get; set; }
        public TextWritingMode? textWritingMode { get; set; }

        public override void draw(IRenderEngineApi renderEngine)
        {
            // Every draw assigns all ten properties, null ones included, so none keeps a value
            // left by an earlier draw.
            renderEngine.fontFamily = fontFamily;
            renderEngine.textWritingMode = textWritingMode;
            renderEngine.fontStyle = fontStyle;
            renderEngine.fontSize = fontSize;
            renderEngine.fontWeight = fontWeight;
            renderEngine.textOpacity = textOpacity;
            renderEngine.textLineThrough = textLineThrough;
            renderEngine.textUnderline = textUnderline;
            renderEngine.textFill = textFill;
            renderEngine.textOverline = textOverline;
            // This call must come after the assignments above, because it draws with whatever text
            // state the engine holds.
            renderEngine.renderString(s, x, y, clipping, transform);
        }
    }
}
