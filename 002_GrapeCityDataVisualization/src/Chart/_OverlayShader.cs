/*
 * Supplies an overlay's base color. It returns the default style color until _applyPaletteColor is
 * called, and afterwards the color that call took from the overlay view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayShader
    {
        public _OverlayShader(IOverlayView overlayView)
        {
            _overlayView = overlayView;
        }

        private readonly IOverlayView _overlayView;



        public IColor _baseColor
        {
            get
            {
                if (_colorPrivate==null)
                {
                    return _CssColor._defaultStyleColor();
                }
                return _colorPrivate;
            }
        }

        private IColor _colorPrivate;

        /// <summary>
        /// Each call replaces the stored color with a new one requested from the overlay view.
        /// </summary>
        public void _applyPaletteColor()
        {
            _colorPrivate = _overlayView._getColor();
        }
    }
}
