/*
 * Validates a color given as text, returning the normalized string for a recognized color or null
 * otherwise, and describes the accepted forms as a JSON schema anyOf of named colors and hex, rgb,
 * hsl and rgba patterns.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _StringColorValidator : _BaseValidator<string>, IWithJsonSchemaDescription
	{
		/// <summary>
		/// When true an empty string becomes null silently; when false it is also reported as
		/// invalid.
		/// </summary>
		private bool _emptyAsNull;
		/// <summary>
		/// When true a null input is reported as invalid; either way null is returned.
		/// </summary>
		private bool _nullAsError;

		public _StringColorValidator(bool strictMode, bool emptyAsNull = true, bool nullAsError = false) : base(strictMode)
		{
			this._emptyAsNull = emptyAsNull;
			this._nullAsError = nullAsError;
		}

		public override string validate(string colorText, string propName, object instance)
		{
			if (colorText != null)
			{
				if (colorText.Length == 0)
				{
					if (this._emptyAsNull)
					{
						return null;
					}
					else
					{
						this._processError<string>(colorText, propName, instance, ErrorCode.SpecifiedValueIsInvalid);
						return null;
					}
				}

				// A null result from the converter means the text is not a recognized color, which
				// is reported below.
				string colorText2 = _ColorOptionConverterUtility._toStringColorFromString(colorText);
				if (colorText2 != null)
				{
					return colorText2;
				}

				this._processError<string>(colorText, propName, instance, ErrorCode.SpecifiedValueIsInvalid);
				return null;
			}

			if (this._nullAsError)
			{
				this._processError<string>(colorText, propName, instance, ErrorCode.SpecifiedValueIsInvalid);
			}

			return null;
		}

		public IJsonSchemaDescription _getJsonSchemaDescription()
		{
			List<string> names = _NamedNativeColor._namedNativeColor._getColorNames();

			var descriptions = new List<IJsonSchemaDescription>();

			// Places the empty string and the two keywords ahead of the named colors in the enum.
			names.unshift("", "transparent", "initial");

			descriptions.push(new _JsonSchemaStringEnumDescription(names));

			descriptions.push(new _JsonSchemaStringPatternDescription("#[0-f]{3}"));

			descriptions.push(new _JsonSchemaStringPatternDescription("#[0-f]{6}"));

			descriptions.push(new _JsonSchemaStringPatternDescription("rgb\\((\\d){1,3}\\,(\\d){1,3}\\,(\\d){1,3}\\)"));

			descriptions.push(new _JsonSchemaStringPatternDescription("hsl\\((\\d)+\\,(\\d)+\\%\\,(\\d)+\\%\\)"));

			descriptions.push(new _JsonSchemaStringPatternDescription("rgba\\((\\d)+%?\\,(\\s*(\\d)+%?)\\,(\\s*(\\d)+%?)(,(\\s*|\\d|\\.?\\d+)?',' )?\\)"));

			return new _JsonSchemaAnyOfDescription(descriptions);
		}
	}
}
