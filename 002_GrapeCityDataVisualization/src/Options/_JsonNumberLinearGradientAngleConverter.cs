/*
 * Reads a linear-gradient angle from JSON as a double. _fromJson first tries to read the element
 * as a GradientSideOrCorner value and, on a match, maps that side or corner to a fixed angle
 * constant through _toAngleFromGradientSideOrCorner. Any other element is read as a raw number and
 * returned unchanged.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberLinearGradientAngleConverter : _BaseJsonNumberConverter<double>
	{
		public _JsonNumberLinearGradientAngleConverter(bool strictMode) : base(strictMode)
		{
		}

		// _fromJson：
		public override double _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var enumValue = _EnumExtension._toEnumValueOrNull(json, typeof(GradientSideOrCorner));
			if (enumValue != null)
				return _toAngleFromGradientSideOrCorner(_EnumExtension._enumValueToEnum<GradientSideOrCorner>(enumValue.Value, typeof(GradientSideOrCorner)));
			var numberValue = _JsonElementExtension._getNumber(json);
			{
				return numberValue;
			}
		}
		/// <summary>
		/// Each of the eight listed members maps to its own angle constant, so ToRightBottom gives
		/// Constants._angle135.
		/// </summary>
		public static double _toAngleFromGradientSideOrCorner(GradientSideOrCorner value)
		{
			switch (value)
			{
				case GradientSideOrCorner.ToTop:
					return Constants._angle0;
				case GradientSideOrCorner.ToRight:
					return Constants._angle90;
				case GradientSideOrCorner.ToBottom:
					return Constants._angle180;
				case GradientSideOrCorner.ToLeft:
					return Constants._angle270;
				case GradientSideOrCorner.ToRightTop:
					return Constants._angle45;
				case GradientSideOrCorner.ToRightBottom:
					return Constants._angle135;
				case GradientSideOrCorner.ToLeftBottom:
					return Constants._angle225;
				case GradientSideOrCorner.ToLeftTop:
					return Constants._angle315;
			}
			// Values outside the switch fall back to the same angle as ToTop.
			return Constants._angle0;
		}
	}
}
