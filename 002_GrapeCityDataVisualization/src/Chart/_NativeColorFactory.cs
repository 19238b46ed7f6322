/*
 * Turns a CSS color string into a native color by trying the RGBA parser first and the HSLA parser
 * second, returning null when neither accepts it.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _NativeColorFactory
	{
		public static INativeColor _buildNativeColorFromCss(string cssColor)
		{
			if (cssColor == null)
			{
				return null;
			}
			var rgbaColor = _RgbaNativeColorFactory._buildRgbaNativeColorFromCss(cssColor);
			if (rgbaColor != null)
			{
				return rgbaColor;
			}
			var hslaColor = _HslaNativeColorFactory._buildHslaNativeColorFromCss(cssColor);
			if (hslaColor != null)
			{
				return hslaColor;
			}
			return null;
		}
	}
}
