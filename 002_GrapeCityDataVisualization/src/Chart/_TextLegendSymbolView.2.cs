/*
 * Draws Cartesian legend symbols as text or as shape symbols. The symbol size is measured with a
 * font size derived from that size. Rendering takes the text path when _size is set; otherwise it
 * draws the symbol definition. Whether a symbol shows is fixed at construction.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextLegendSymbolView : _LegendSymbolView, ICartesianLegendSymbolView, ILegendSymbolView, IRectangleLayoutView, IView, IQueryInterface, ILegendItemSymbolModel, IViewModel, IModel, IShapeModel
    {
        /// <summary>
        /// Fixed at construction and returned as it is by _showSymbol.
        /// </summary>
        private readonly bool _symbols1;

        public const double __baseFontSize = 14;

        private IColor _sameColor1;

        public _TextLegendSymbolView(ILegendItemView legendItemView, bool symbols) : base(legendItemView, _CartesianLegendSymbolColorBuilder._cartesianLegendSymbolColorBuilder(), _TextLegendSymbolStyleBuilder._textLegendSymbolStyleBuilder())
        {
            _symbols1 = symbols;
        }

        public override bool _showSymbol()
        {
            return _symbols1;
        }

        protected override void _applyOther()
        {
            // The series style is merged into the data-point style only when the legend is not
            // itemized.
            if (!_LegendUtility._isType(_legendItemView()._data._getIItemizedLegendDataModel(), GrapeCity.DataVisualization.Options.LegendType.itemized))
            {
                GrapeCity.DataVisualization.Options.ISeriesStyleOption a = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (a != null)
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(_getDataPointStyleOption(), a);
            }
        }

        public IColor _sameColor()
        {
            // Looked up lazily and cached; a null result is looked up again on the next call.
            if (_sameColor1 == null)
                _sameColor1 = _LegendUtility._getRelatedPointViewsColor(this);
            return _sameColor1;
        }

        /// <summary>
        /// Font size is the base plus twice the symbol size, where the base is 33 or the parsed
        /// style size; e.g. size 15 with no font size gives 63, and with "12" gives 42.
        /// </summary>
        private string _getSingleTextLegendSymbolFontSize(double sizeVal, string fontSizeVal)
        {
            double a = 33;
            if (fontSizeVal != null)
            {
                a = GrapeCity.DataVisualization.TypeScript.Functions.parseFloat(fontSizeVal);
            }

            return GrapeCity.DataVisualization.TypeScript.NumberExtension.toString(a + sizeVal * 2);
        }

        protected override ISize _measureSymbolSize(IRender render, double size)
        {
            // The transform is saved here and restored after measuring, so the font size set on
            // the render does not carry over into later drawing.
            render.beginTransform();
            IStyle a = null;
            double b = 0;
            double? c = null;
            // Starts from an empty style, then applies the item's text style and then the related
            // point views' text style, in that order.
            a = _StyleUtility._buildStyle(c, null, c, null, c, null, null);
            _OptionUtility._applyTextStyleOption(a, _getTextStyle());
            _OptionUtility._applyTextStyleOption(a, _LegendUtility._getRelatedPointViewsTextStyle(this));
            render.fontSize = _getSingleTextLegendSymbolFontSize(size, a.fontSize);
            // The measured height at the adjusted font size becomes the symbol height.
            b = render.measureSingleLineString("").height;
            render.restoreTransform();
            // Width is twice the height, but at least 23; e.g. height 10 gives a width of 23, and
            // height 20 gives 40.
            return DrawingFactory.buildSize(System.Math.Max(b * 2, 23), b);
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            ILegendItemDataModel a = _legendItemView()._data;
            // With no item size, only a shown symbol whose series style sets symbolSize is
            // measured, using a fixed 15; every other case takes the base size.
            if (a._size == null)
            {
                if (_showSymbol() == false)
                    return base._calculateSymbolSize(render);
                GrapeCity.DataVisualization.Options.ISeriesStyleOption b = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (b == null)
                    return base._calculateSymbolSize(render);
                if (b.symbolSize == null)
                    return base._calculateSymbolSize(render);
                return _measureSymbolSize(render, 15);
            }
            else
            {
                // An explicit item size is measured directly with that value.
                return _measureSymbolSize(render, (double)a._size);
            }
        }

        public override void _render(IRender render, IRenderContext context)
        {
            IRectangle a = _getRectangle();
            IStyle b = null;
            ISize c = null;
            // With _size set, the symbol is drawn as text using a style whose font size is
            // enlarged by _size; the text is measured under a saved transform.
            if (_size != null)
            {
                string d = "";
                b = _buildFontSizeModifiedFontSizeStyle(context);
                render.beginTransform();
                _StyleUtility._clearAllStyle(render);
                _StyleUtility._applyAllStyle(render, b);
                c = render.measureSingleLineString(d);
                render.restoreTransform();
                // Vertical writing mode right-aligns the text and centers it vertically; otherwise
                // it is centered horizontally and top-aligned, e.g. left 0, width 40 and text
                // width 10 gives x 15.
                bool e = b.textWritingMode == TextWritingMode.vertical_rl;
                double f = e ? a.right - c.width : a.center.x - c.width / 2;
                double i = e ? a.top + (a.height - c.height) / 2 : a.top;
                new _TextGraphicsShape(d, f, i, c.width, c.height, b, null, null)._draw(render);
                return;
            }
            // Without _size, the style builder produces a shape style, and a symbol is drawn only
            // if a symbol definition exists.
            b = _styleBuilder._buildLegendSymbolStyle(this, context, _legendItemView()._getSymbolView()._showSymbol());
            ISymbolDefinition g = _getSymbolDefinition();
            if (g != null)
            {
                IRectangle h = _getSymbolRectangle(a);
                g.createSymbol(h, b, null, null).render(render, context);
            }
        }

        /// <summary>
        /// Reads the text style through ITextLegendSymbolStyleBuilder, then enlarges its font size
        /// by twice _size; _size is non-null here because only the _size branch of _render calls
        /// this.
        /// </summary>
        private IStyle _buildFontSizeModifiedFontSizeStyle(IRenderContext context)
        {
            IStyle a = (_styleBuilder as ITextLegendSymbolStyleBuilder)._buildLegendSymbolTextStyle(this, context);
            a.fontSize = _getSingleTextLegendSymbolFontSize((double)_size, a.fontSize);
            return a;
        }
    }
}
