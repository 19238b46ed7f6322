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
			hue %= 360;
			_hue = _Utility._clamp(hue, 0, 360);
			_saturation = _Utility._clamp(saturation, 0, 1);
			_lightness = _Utility._clamp(lightness, 0, 1);
		}

		public override string _toCss()
		{
			var alpha = Math.round(_alpha * 100);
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

	public class _HslaNativeColorFactory
	{
		public static IHslaNativeColor _buildHslaNativeColorFromCss(string cssColor)
		{
			if (cssColor.indexOf("hsla(") == 0 && cssColor.indexOf(")") == cssColor.Length - 1)
			{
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
