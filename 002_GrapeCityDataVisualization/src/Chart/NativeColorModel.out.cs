// Copies kept out of the build, moved unchanged from NativeColorModel.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /*
     例如： 
     rgba(255, 0, 0, 0.5)
     */
    public abstract class _BaseNativeColor : INativeColor
    {
        /// <summary>
        /// Renders the color as a CSS color string.
        /// </summary>
        public abstract string _toCss();

        /// <summary>
        /// Opacity; the constructor clamps it to 0..1, but the setter does not.
        /// </summary>
        public double _alpha { get; set; }

        public _BaseNativeColor(double alpha = 1)
        {
            // Out-of-range input is clamped, so 1.5 becomes 1 and -0.2 becomes 0.
            this._alpha = (double)_Utility._clamp(alpha, 0, 1);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /*
     例如：
     hsla(hue, 90%, 60%, 0.5)
     */
    public class _HslaNativeColor : _BaseNativeColor, IHslaNativeColor
    {
        public double _hue { get; private set; }
        public double _saturation { get; private set; }
        public double _lightness { get; private set; }

        public _HslaNativeColor(double hue, double saturation, double lightness, double alpha = 1)
            : base(alpha)
        {
            // Wraps hue first, so 420 becomes 60 before the clamp to 0..360.
            hue %= 360;
            _hue = (double)_Utility._clamp(hue, 0, 360);
            // Saturation and lightness are kept as fractions in 0..1; _toCss turns them into
            // percentages.
            _saturation = (double)_Utility._clamp(saturation, 0, 1);
            _lightness = (double)_Utility._clamp(lightness, 0, 1);
        }

        public override string _toCss()
        {
            // Alpha as a whole percent: 0.5 gives 50, 0.996 gives 100.
            double alpha = Math.round(this._alpha * 100);
            // Above 99 percent the alpha argument is left out; otherwise it is written back as a
            // fraction, for example 50 / 100 = 0.5.
            if (alpha > 99)
            {
                return _Utility._format(
                    "hsla({0}, {1}%, {2}%)",
                    this._hue,
                    Math.round(this._saturation * 100),
                    Math.round(this._lightness * 100));
            }
            else
            {
                return _Utility._format(
                    "hsla({0}, {1}%, {2}%, {3})",
                    this._hue,
                    Math.round(this._saturation * 100),
                    Math.round(this._lightness * 100),
                    alpha / 100);
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _NativeColorFactory
    {
        /// <summary>
        /// Tries the rgba parser first and falls back to the hsla parser; returns null for null
        /// input or when neither parser returns a color.
        /// </summary>
        public static INativeColor _buildNativeColorFromCss(string cssColor)
        {
            if (cssColor == null)
            {
                return null;
            }

            var rgba = _RgbaNativeColorFactory._buildRgbaNativeColorFromCss(cssColor);
            if (rgba != null)
            {
                return rgba;
            }

            var hsla = _HslaNativeColorFactory._buildHslaNativeColorFromCss(cssColor);
            if (hsla != null)
            {
                return hsla;
            }

            return null;
        }
    }
}
