/*
 * Supplies an overlay's base color: _applyPaletteColor copies the view's color into a cached
 * field, and _baseColor returns that cached value or, while it is null, the default style color.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayShader
    {
        private readonly IOverlayView _overlayView;
        public _OverlayShader(IOverlayView overlayView)
        {
            this._overlayView = overlayView;
        }

        public IColor _baseColor
        {
            get
            {
                if (this._color != null)
                {
                    return this._color;
                }
                else
                {
                    return _CssColor._defaultStyleColor();
                }
            }
        }

        private IColor _color;

        public void _applyPaletteColor()
        {
            this._color = this._overlayView._getColor();
        }
    }
}
