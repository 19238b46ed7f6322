/*
 * Parses CSS color strings into RGBA colors, writes RGBA back out as CSS, and converts between
 * RGBA and HSLA. Named colors are first mapped to an RGBA CSS string; transparent forms become
 * fully transparent black. Hex, rgba() and rgb() forms are parsed, and anything else gives null.
 * Tinting works in HSLA lightness, so an RGBA color goes RGBA to HSLA to RGBA and comes back as
 * RGBA.
 */
using GrapeCity.DataVisualization.Resource;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.TypeScript.Attributes;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _RgbaNativeColor :
		_BaseNativeColor,
		IRgbaNativeColor
	{
		public double _red { get; private set; }

		public double _green { get; private set; }

		public double _blue { get; private set; }

		public _RgbaNativeColor(double red, double green, double blue, double alpha = 1)
			: base(alpha)
		{
			// Channels are clamped to 0–255, so out-of-range input saturates instead of failing.
			this._red = (double)_Utility._clamp(red, 0, 255);
			this._green = (double)_Utility._clamp(green, 0, 255);
			this._blue = (double)_Utility._clamp(blue, 0, 255);
		}

		public override string _toCss()
		{
			// Alpha is scaled to 0–255 and rounded, and that rounded value picks the output form.
			double alphaInt = Math.round(this._alpha * 255);

			// Near-opaque colors are written as six-digit hex. Adding 0x1000000 keeps leading
			// zeros, and slice drops the extra digit: (255,0,128) gives 0x1FF0080, so "1ff0080"
			// becomes "ff0080".
			if (alphaInt > 254)
			{
				return "#" + ((double)(0x1000000 + ((int)(this._red) << 16) + ((int)(this._green) << 8) + this._blue)).toString(16).slice(1);
			}

			// Alpha is written as the rounded byte over 255, so 0.4 gives 102 and then 0.4.
			return _Utility._format("rgba({0},{1},{2},{3})", this._red, this._green, this._blue, (alphaInt / 255));
		}
	}

	public class _RgbaNativeColorFactory
	{
		public static IRgbaNativeColor _buildRgbaNativeColorFromCss(string cssColor)
		{
			List<string> rgbaArray;

			// Names are resolved first; unrecognised text is parsed as given.
			var rgbaCss = _NamedNativeColor._namedNativeColor._toCssRgbaColor(cssColor);
			if (rgbaCss == null)
			{
				rgbaCss = cssColor;
			}

			if (_NativeColorUtility._isStringColorTransparent(rgbaCss.toLowerCase()))
			{
				return new _RgbaNativeColor(0, 0, 0, 0);
			}
			else if (rgbaCss.indexOf("#") == 0)
			{
				// Three-digit hex doubles each digit, so "#abc" reads as aa, bb, cc, which is 170,
				// 187, 204.
				if (rgbaCss.Length == 4)
				{
					return new _RgbaNativeColor(Functions.parseInt(rgbaCss.charAt(1) + rgbaCss.charAt(1), 16), Functions.parseInt(rgbaCss.charAt(2) + rgbaCss.charAt(2), 16), Functions.parseInt(rgbaCss.charAt(3) + rgbaCss.charAt(3), 16));
				}
				else if (rgbaCss.Length >= 7)
				{
					return new _RgbaNativeColor(Functions.parseInt(rgbaCss.substr(1, 2), 16), Functions.parseInt(rgbaCss.substr(3, 2), 16), Functions.parseInt(rgbaCss.substr(5, 2), 16));
				}
				else
				{
					// Hex lengths other than 4 or at least 7 give null.
					return null;
				}
			}
			else if (rgbaCss.indexOf("rgba(") == 0 && rgbaCss.indexOf(")") == rgbaCss.Length - 1)
			{
				rgbaArray = rgbaCss.substring(5, rgbaCss.Length - 1).split(",");
				// Exactly four comma parts are required. The colour parts are read as base-10
				// integers and alpha as a float.
				if (rgbaArray.Count == 4)
				{
					return new _RgbaNativeColor(
						Functions.parseInt(rgbaArray.get(0), 10),
						Functions.parseInt(rgbaArray.get(1), 10),
						Functions.parseInt(rgbaArray.get(2), 10),
						Functions.parseFloat(rgbaArray.get(3))
					);
				}
				else
				{
					return null;
				}
			}
			else if (rgbaCss.indexOf("rgb(") == 0 && rgbaCss.indexOf(")") == rgbaCss.Length - 1)
			{
				rgbaArray = rgbaCss.substring(4, rgbaCss.Length - 1).split(",");
				if (rgbaArray.Count == 3)
				{
					return new _RgbaNativeColor(Functions.parseInt(rgbaArray.get(0), 10), Functions.parseInt(rgbaArray.get(1), 10), Functions.parseInt(rgbaArray.get(2), 10), 1);
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
	}

	public class _NativeColorUtility
	{
		public static bool _isStringColorTransparent(string color)
		{
			// A null color counts as transparent.
			if (color == null)
			{
				return true;
			}

			string str = _Utility._toNonNullString(color);

			// Empty text and "none" match as written; the resource names are compared lowercased.
			if (str == "" || str == "none" || str.toLowerCase() == ChartResource.noneColor || str.toLowerCase() == ChartResource.transparentColor)
			{
				return true;
			}

			return false;
		}

		public static IRgbaNativeColor _toRgba(INativeColor color)
		{
			if (color is IRgbaNativeColor)
			{
				return color as IRgbaNativeColor;
			}
			else if (color is IHslaNativeColor)
			{
				return _toRgbaFromHsla(color as IHslaNativeColor);
			}
			else
			{
				// Any native color that is neither RGBA nor HSLA throws.
				throw new RuntimeError(ErrorCode.UnknownColor, color);
			}
		}

		public static IHslaNativeColor _toHsla(INativeColor color)
		{
			if (color is IHslaNativeColor)
			{
				return color as IHslaNativeColor;
			}
			else if (color is IRgbaNativeColor)
			{
				return _toHslaFromRgba(color as IRgbaNativeColor);
			}
			else
			{
				throw new RuntimeError(ErrorCode.UnknownColor, color);
			}
		}

		public static IHslaNativeColor _toHslaFromRgba(IRgbaNativeColor rgba)
		{
			double hue = 0;
			double saturation = 0;
			double lightness = 0;

			// Channels are scaled to 0–1. Lightness is the midpoint of the largest and smallest.
			double red = rgba._red / 255;
			double green = rgba._green / 255;
			double blue = rgba._blue / 255;

			double min = Math.min(red, green, blue);
			double max = Math.max(red, green, blue);
			lightness = (max + min) / 2;

			if (max == min)
			{
				hue = saturation = 0;
			}
			else
			{
				double diff = max - min;
				// Saturation uses a different divisor above half lightness. Pure red (1,0,0) has
				// lightness 0.5 and saturation 1/(1+0) = 1.
				saturation = lightness > 0.5 ? diff / (2 - max - min) : diff / (max + min);

				if (max == red)
				{
					// Adding 6 when green is below blue keeps hue non-negative: (255,0,128) gives
					// about 5.5, then /6 ≈ 0.92, about 330°.
					hue = (green - blue) / diff + (green < blue ? 6 : 0);
				}
				else if (max == green)
				{
					hue = (blue - red) / diff + 2;
				}
				else if (max == blue)
				{
					hue = (red - green) / diff + 4;
				}

				hue /= 6;
			}

			// Hue is returned in degrees and saturation and lightness in 0–1; alpha is carried
			// over.
			return new _HslaNativeColor(hue * 360, saturation, lightness, rgba._alpha);
		}

		public static IRgbaNativeColor _toRgbaFromHsla(IHslaNativeColor hsla)
		{
			// Hue is divided by 360 because the helper expects 0–1.
			var list = _hslToRgb(hsla._hue / 360, hsla._saturation, hsla._lightness);
			return new _RgbaNativeColor(list.get(0), list.get(1), list.get(2), hsla._alpha);
		}

		public static INativeColor _tint(INativeColor nativeColor, double tint)
		{
			if (nativeColor is IRgbaNativeColor)
			{
				return _toRgbaFromHsla
				(
					_tintHslaNativeColor
					(
						_toHslaFromRgba(nativeColor as IRgbaNativeColor),
						tint
					)
				);
			}
			else if (nativeColor is IHslaNativeColor)
			{
				return _tintHslaNativeColor(nativeColor as IHslaNativeColor, tint);
			}
			else
			{
				throw new RuntimeError(ErrorCode.UnknownColor, nativeColor);
			}
		}

		public static IHslaNativeColor _tintHslaNativeColor(IHslaNativeColor color, double tint)
		{
			double newLightness;
			// A positive tint moves lightness toward 1 and a negative one toward 0: lightness 0.4
			// with tint 0.5 gives 0.7, and with −0.5 gives 0.2.
			if (tint >= 0)
			{
				newLightness = color._lightness + (1 - color._lightness) * tint;
			}
			else
			{
				newLightness = color._lightness * (1 + tint);
			}
			return new _HslaNativeColor(color._hue, color._saturation, newLightness, color._alpha);
		}

		private static List<double> _hslToRgb(double hue, double saturation, double lightness)
		{
			double r, g, blue, q, p;

			// Every input must lie in 0–1, so a hue above 360° or lightness pushed outside 0–1
			// throws here.
			if (hue < 0 || hue > 1 || saturation < 0 || saturation > 1 || lightness < 0 || lightness > 1)
			{
				throw new AssertError(ErrorCode.InvalidArgumentValues, hue, saturation, lightness);
			}

			// Zero saturation is a gray, with every channel equal to lightness.
			if (saturation == 0)
			{
				g = lightness;
				blue = lightness;
				r = lightness;
			}
			else
			{
				q = lightness < 0.5 ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
				p = 2 * lightness - q;
				// The red and blue channels sample hue shifted by a third either way.
				r = _NativeColorUtility._getRgbComponentFromHslComponent(p, q, hue + (1.0 / 3));
				g = _NativeColorUtility._getRgbComponentFromHslComponent(p, q, hue);
				blue = _NativeColorUtility._getRgbComponentFromHslComponent(p, q, (hue - (1.0 / 3)));
			}
			// Channels are scaled back to 0–255 and rounded.
			return new List<double>
			{
				Math.round(r * 255),
				Math.round(g * 255),
				Math.round(blue * 255)
			};
		}

		private static double _getRgbComponentFromHslComponent(double p, double q, double t)
		{
			// t is first wrapped into 0–1, then mapped piecewise: rising from p to q, held at q,
			// falling back to p, then p.
			if (t < 0)
			{
				t += 1;
			}
			if (t > 1)
			{
				t -= 1;
			}
			if (t < 1.0 / 6)
			{
				return p + (q - p) * 6 * t;
			}
			if (t < 1.0 / 2)
			{
				return q;
			}
			if (t < 2.0 / 3)
			{
				return p + (q - p) * (2.0 / 3 - t) * 6;
			}
			return p;
		}
	}
}
