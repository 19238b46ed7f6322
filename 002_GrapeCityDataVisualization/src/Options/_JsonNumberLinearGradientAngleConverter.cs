using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	/// <summary>
	/// Reads a gradient angle. A GradientSideOrCorner enum value becomes its fixed angle; any other
	/// number is used as the angle unchanged.
	/// </summary>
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
		/// Maps each side or corner to a constant angle. Any unlisted value falls back to
		/// Constants._angle0, the same as _toTop.
		/// </summary>
		public static double _toAngleFromGradientSideOrCorner(GradientSideOrCorner value)
		{
			switch (value)
			{
				case GradientSideOrCorner._toTop:
					return Constants._angle0;
				case GradientSideOrCorner._toRight:
					return Constants._angle90;
				case GradientSideOrCorner._toBottom:
					return Constants._angle180;
				case GradientSideOrCorner._toLeft:
					return Constants._angle270;
				case GradientSideOrCorner._toTopRight:
					return Constants._angle45;
				case GradientSideOrCorner._toRightBottom:
					return Constants._angle135;
				case GradientSideOrCorner._toBottomLeft:
					return Constants._angle225;
				case GradientSideOrCorner._toLeftTop:
					return Constants._angle315;
			}
			return Constants._angle0;
		}
	}
}
