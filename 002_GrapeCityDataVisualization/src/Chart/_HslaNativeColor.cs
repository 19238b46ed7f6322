/*
 * Holds a color as hue, saturation, lightness and alpha, normalizing the inputs when it is built
 * and writing them back out as a CSS hsl or hsla string.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _HslaNativeColor : _BaseNativeColor, IHslaNativeColor
	{
		public double _hue { get; private set; }
		public double _saturation { get; private set; }
		public double _lightness { get; private set; }

		public _HslaNativeColor(double hue, double saturation, double lightness, double alpha = 1) : base(alpha)
		{
			// Hue is wrapped into one turn before clamping, so 370 becomes 10, while saturation
			// and lightness are fractions clamped to 0..1.
			hue %= 360;
			_hue = _Utility._clamp(hue, 0, 360);
			_saturation = _Utility._clamp(saturation, 0, 1);
			_lightness = _Utility._clamp(lightness, 0, 1);
		}

		public override string _toCss()
		{
			var alpha = Math.round(_alpha * 100);
			// Alpha is compared as a rounded percentage, so 0.995 or more drops the alpha term and
			// 0.5 keeps it.
			if (alpha > 99)
			{
				return _Utility._format("hsl({0},{1}%,{2}%)", _hue, Math.round(_saturation * 100), Math.round(_lightness * 100));
			}
			else
			{
				return _Utility._format("hsla({0},{1}%,{2}%,{3})", _hue, Math.round(_saturation * 100), Math.round(_lightness * 100), alpha / 100);
			}
		}
	}
}
