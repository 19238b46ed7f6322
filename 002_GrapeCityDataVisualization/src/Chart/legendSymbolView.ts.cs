/*
 * Three legend symbol views that draw a square marker. Layout sizes the square to the shorter side
 * of the inner rectangle, centers it horizontally and aligns it to the top. Render rebuilds that
 * shape's style from the current context and then draws it. The background view applies the
 * default background style under the symbol style and always shows its symbol. The area view
 * builds its own square only when its show-symbol flag is off, and otherwise hands rendering to
 * the base view. The box view always draws its own square.
 */
using GrapeCity.DataVisualization.Drawing;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BackgroundColorLegendSymbolView : _LegendSymbolView
    {
        /// <summary>
        /// This is null until the first layout, and render draws nothing before then.
        /// </summary>
        private IRectangleGraphicsShape _rectangle;

        public _BackgroundColorLegendSymbolView(ILegendItemView owner, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null) : base(owner, colorBuilder, styleBuilder)
        {
        }

        public override bool _showSymbol() => true;

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            // Example: an inner rectangle from left 10 to right 50 (40 wide, 16 tall) gives a side
            // of 16 and a left edge of 30 - 8 = 22.
            var symbolSideLength = Math.Min(
              innerRectangle.width,
              innerRectangle.height
            );
          this._rectangle = new _RectangleGraphicsShape(
              (innerRectangle.left + innerRectangle.right) / 2 - symbolSideLength / 2,
              innerRectangle.top,
              symbolSideLength,
              symbolSideLength,
              _calculatebackgroundDrawStyle(context),
              null,
              null
              );
        }

        public override void _render(IRender render, IRenderContext context)
        {
            if (this._rectangle != null)
            {
                // The style is recomputed on every render instead of being kept from layout, so
                // what the current render context carries reaches the drawn square.
                _updateStyle(this._rectangle._getStyle(), context);
                this._rectangle._draw(render);
            }
        }

        private IStyle _calculatebackgroundDrawStyle(IRenderContext context)
        {
            // Starts from an empty style, applies the default background style, then applies the
            // style builder's symbol style after it.
            var shapeStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _StyleUtility._applyStyle(shapeStyle, _ViewUtility._defaultBackgroundStyle());
            _StyleUtility._applyStyle(shapeStyle, this._styleBuilder._buildLegendSymbolStyle(this, context, true));
            return shapeStyle;
        }

        private void _updateStyle(IStyle style, IRenderContext context)
        {
            // Clearing first means properties missing from the rebuilt style don't carry over from
            // an earlier render.
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, this._calculatebackgroundDrawStyle(context));
        }
    }

    public class _AreaLegendSymbolView : _LegendSymbolView
    {
        /// <summary>
        /// The flag defaults to false, which selects the view's own square.
        /// </summary>
        private readonly bool _showSymbol_;
        private IRectangleGraphicsShape _rectangle;
        public _AreaLegendSymbolView(ILegendItemView legendItemView, bool showSymbol = false, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, colorBuilder, styleBuilder)
        {
            this._showSymbol_ = showSymbol;
        }

        public override bool _showSymbol() => this._showSymbol_;

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            var symbolSideLength = Math.Min(
              innerRectangle.width,
              innerRectangle.height
            );
            // With the flag on, no rectangle is created, and render hands off to the base view
            // instead.
            if (!this._showSymbol())
            {
              this._rectangle = new _RectangleGraphicsShape(
                  (innerRectangle.left + innerRectangle.right) / 2 - symbolSideLength / 2,
                  innerRectangle.top,
                  symbolSideLength,
                  symbolSideLength,
                  _buildStyle(context),
                  null,
                  null
                  );
            }
        }

        public override void _render(IRender render, IRenderContext context)
        {
            // The base view draws the symbol, and the return skips the square.
            if (this._showSymbol() == true)
            {
                base._render(render, context);
                return;
            }
            if (this._rectangle != null)
            {
                _updateStyle(this._rectangle._getStyle(), context);
                this._rectangle._draw(render);
            }
        }

        protected IStyle _buildStyle(IRenderContext context)
        {
            // Starts from a stroke style built by _StyleUtility, then applies the style builder's
            // symbol style after it.
            var shapeStyle = _StyleUtility._buildStrokeStyle(null, null, 1, null, null);
            _StyleUtility._applyStyle(shapeStyle, this._styleBuilder._buildLegendSymbolStyle(this, context, true));
            return shapeStyle;
        }

        private void _updateStyle(IStyle style, IRenderContext context)
        {
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, this._buildStyle(context));
        }
    }

    public class _BoxLegendSymbolView : _LegendSymbolView
    {
        private IRectangleGraphicsShape _rectangle;

        public _BoxLegendSymbolView(ILegendItemView owner, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null) : base(owner, colorBuilder, styleBuilder)
        {
        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            var symbolSideLength = Math.Min(
              innerRectangle.width,
              innerRectangle.height
            );
            // The same centered square as the other views, rebuilt on every layout with no flag
            // check.
            this._rectangle = new _RectangleGraphicsShape(
                (innerRectangle.left + innerRectangle.right) / 2 - symbolSideLength / 2,
                innerRectangle.top,
                symbolSideLength,
                symbolSideLength,
                _buildStyle(context),
                null,
                null
                );
        }

        public override void _render(IRender render, IRenderContext context)
        {
            // Draws only after a layout has created the square.
            if (this._rectangle != null)
            {
                _updateStyle(this._rectangle._getStyle(), context);
                this._rectangle._draw(render);
            }
        }

        protected IStyle _buildStyle(IRenderContext context)
        {
            var shapeStyle = _StyleUtility._buildStrokeStyle(null, null, 1, null, null);
            _StyleUtility._applyStyle(shapeStyle, this._styleBuilder._buildLegendSymbolStyle(this, context, true));
            return shapeStyle;
        }

        private void _updateStyle(IStyle style, IRenderContext context)
        {
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, this._buildStyle(context));
        }
    }
}
