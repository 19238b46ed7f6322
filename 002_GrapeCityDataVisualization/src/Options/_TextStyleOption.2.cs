/*
 * A text style option that adds only cloning to its base; unlike its siblings, it passes the JSON
 * straight to the base constructor.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;
	using System;
	public class _TextStyleOption : _BaseTextStyleOption, ITextStyleOption, ICloneable<ITextStyleOption>
	{
		public _TextStyleOption(Nullable<JsonElement> option = null, Nullable<Boolean> strictMode = null) : base(option, strictMode)
		{
		}

		/// <summary>
		/// Copies the option source to the new instance first, then lets _copyTo fill in the style
		/// fields.
		/// </summary>
		public ITextStyleOption clone()
		{
			var result = new _TextStyleOption(null, this._strictMode);
			result._setOption(option());
			this._copyTo(result);
			return result;
		}
	}
}
