/*
 * Holds an RGBA color whose channels pass through _Utility._clamp with bounds 0 and 255, hands
 * alpha to the base class, and renders the color as CSS.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _RgbaNativeColor : _BaseNativeColor, IRgbaNativeColor, INativeColor {
        public _RgbaNativeColor(double red, double green, double blue, double alpha = 1) : base(alpha) {
            _red = _Utility._clamp(red, 0, 255);
            _blue = _Utility._clamp(blue, 0, 255);
            _green = _Utility._clamp(green, 0, 255);
        }
        public override string _toCss() {
            var alphaNumber = TypeScript.Math.round(_alpha * 100);
            // When alpha rounds to 100 (0.995 or more), hex is used. Adding 16777216 forces a
            // leading 1, so slicing it off leaves six digits: (255,128,0) becomes 1ff8000, then
            // #ff8000.
            if (alphaNumber > 99) {
                return ("#") + TypeScript.StringExtension.slice(TypeScript.NumberExtension.toString(16777216 + ((int)_red << 16) + ((int)_green << 8) + _blue, 16), 1);
            } else {
                return _Utility._format("rgba({0},{1},{2},{3})", _red, _green, _blue, alphaNumber / 100);
            }
        }
        public double _red { get; private set; }
        public double _green { get; private set; }
        public double _blue { get; private set; }
    }
}
