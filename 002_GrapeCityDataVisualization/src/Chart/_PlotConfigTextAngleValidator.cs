/*
 * Normalizes a text angle in degrees into the range above -90 up to 90. Null returns null, and NaN
 * is reported as a format error and returns null.
 */
using GrapeCity.DataVisualization.TypeScript;
using D = GrapeCity.DataVisualization.Core.JsonSchemaDescription._DataTypes;

#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
	//角度
	public class _PlotConfigTextAngleValidator : _BaseValidator<double?>
	{
		public _PlotConfigTextAngleValidator(bool strictMode = true) : base(strictMode)
		{

		}
		public override double? validate(double? value, string propName, object instance)
		{
			if (value == null)
			{
				return null;
			}
			if (Functions.isNaN(value) == false)
			{
				var angle = (double)value;
				// Folds into -180 to 180 by steps of 360, then flips by 180; for example 250
				// becomes -110 and then 70, and -90 becomes 90.
				while (angle < -180 || angle > 180)
				{
					if (angle < -180)
					{
						angle = angle + 360;
					}
					if (angle > 180)
					{
						angle = angle - 360;
					}
				}
				if (angle <= -90)
				{
					angle = angle + 180;
				}
				if (angle > 90)
				{
					angle = angle - 180;
				}
				return angle;
			}
			this._processError(value, propName, instance, ErrorCode.wrong_format, value);
			return null;
		}
	}
}
