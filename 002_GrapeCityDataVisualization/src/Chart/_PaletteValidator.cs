/*
 * Validates a palette of color strings and builds a new list, leaving the input untouched; a null
 * palette returns null. Each entry is trimmed and null entries are dropped. A blank entry becomes
 * a placeholder and "transparent" passes as is. Any other value is kept only if the color utility
 * converts it; otherwise the entry is reported and dropped.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;

#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
	//palette
	public class _PaletteValidator : _BaseValidator<List<string>>, IWithJsonSchemaDescription
	{
		/// <summary>
		/// Stored in place of a blank entry, so the slot stays in the palette.
		/// </summary>
		private const string _emptyColorValue = "emptyColor";

		public _PaletteValidator(bool strictMode = true) : base(strictMode)
		{

		}
		public override List<string>? validate(List<string>? palette, string propName, object instance)
		{
			if (palette != null)
			{
				var newPalette = new List<string>();
				foreach (var item in palette)
				{
					var trimmedColor = item?.trim();
					if (trimmedColor != null)
					{
						if (trimmedColor == "")
						{
							newPalette.push(_emptyColorValue);
						}
						else if (trimmedColor == "transparent")
						{
							newPalette.push("transparent");
						}
						else
						{
							// The conversion only tests the color; the trimmed original string is
							// what gets kept.
							if (_ColorUtility._toStringColor(trimmedColor) == null)
							{
								this._processError(trimmedColor, propName, instance, ErrorCode.conversion_needed);
							}
							else
							{
								newPalette.push(trimmedColor);
							}
						}
					}
				}
				return newPalette;
			}
			return null;
		}
		public IJsonSchemaDescription _getJsonSchemaDescription()
		{
			return new _JsonSchemaArrayDescription(new List<IJsonSchemaDescription> { new _StringColorValidator(_strictMode, true, false)._getJsonSchemaDescription()});
		}
	}
}
