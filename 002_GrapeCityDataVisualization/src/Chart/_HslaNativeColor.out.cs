// Copies kept out of the build, moved unchanged from _HslaNativeColor.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	public class _HslaNativeColorFactory
	{
		/// <summary>
		/// Accepts only text that starts with "hsla(" or "hsl(" (case-sensitive) and whose first
		/// ")" is its last character; any other input returns null.
		/// </summary>
		public static IHslaNativeColor _buildHslaNativeColorFromCss(string cssColor)
		{
			if (cssColor.indexOf("hsla(") == 0 && cssColor.indexOf(")") == cssColor.Length - 1)
			{
				// The text between the parentheses is split on commas, and hsla needs exactly four
				// parts. Hue and alpha are plain numbers, while saturation and lightness go
				// through _hslaPercent. For example, "hsla(120,50%,25%,0.5)" gives 120, 0.5, 0.25
				// and 0.5.
				var splitted = cssColor.substring(5, cssColor.Length - 1).split(",");
				if (splitted.Count == 4)
				{
					return new _HslaNativeColor(Functions.parseFloat(splitted.get(0)), _hslaPercent(splitted.get(1)), _hslaPercent(splitted.get(2)), Functions.parseFloat(splitted.get(3)));
				}
				else
				{
					return null;
				}
			}
			else if (cssColor.indexOf("hsl(") == 0 && cssColor.indexOf(")") == cssColor.Length - 1)
			{
				var splitted = cssColor.substring(4, cssColor.Length - 1).split(",");
				if (splitted.Count == 3)
				{
					// The hsl form needs exactly three parts and returns null if the hue,
					// saturation or lightness parses to NaN.
					var hue = Functions.parseFloat(splitted.get(0));
					if (!Functions.isNaN(hue))
					{
						var saturation = _hslaPercent(splitted.get(1));
						var lightness = _hslaPercent(splitted.get(2));
						if (!Functions.isNaN(saturation) && !Functions.isNaN(lightness))
						{
							return new _HslaNativeColor(hue, saturation, lightness);
						}
					}
				}
				return null;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// A percentage must end in "%". The number before it is divided by 100, so "50%" becomes
		/// 0.5; any text without the trailing "%" gives NaN.
		/// </summary>
		private static double _hslaPercent(string text)
		{
			if (text.lastIndexOf("%") == text.Length - 1)
			{
				return Functions.parseFloat(text.slice(0, text.Length - 1)) / 100;
			}
			else return double.NaN;
		}
	}
}
