/*
 * Validates a JSON object and converts it into a color option, handing construction to
 * _ColorOptionConverterUtility and then discarding results that carry no usable color. _canConvert
 * accepts or rejects the object based on its optional type value, reporting E_INVALID_OPTION for
 * unrecognized types. _fromJson returns null for null input, for an explicitly null colorOption
 * property, or for an incomplete option. The schema offers four referenced alternatives.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Options
{
  /// @internal
  /// @~english
  /// @brief Buid-in JsonDeserializerConverter class to convert json element to IColorOption.
  public class _JsonObjectColorOptionConverter : _BaseJsonObjectConverter<IColorOption>
  {
    public _JsonObjectColorOptionConverter(bool strictMode) : base(strictMode) {
    }

    /// <summary>
    /// A missing type passes, and so does a type set to JSON null. Only a present, non-null type
    /// that does not map to a ColorOptionType member is reported and rejected.
    /// </summary>
    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context) {
      if (base._canConvert(json, context))
      {
        if (_JsonElementExtension._hasProperty(json, "type"))
        {
          JsonElement typeElement = _JsonElementExtension._getProperty(json, "type");
          if (_JsonElementExtension._isNull(typeElement))
          {
            return true;
          }
          if (_EnumExtension._toEnumValueOrNull(typeElement, typeof(ColorOptionType)) == null)
          {
            _processError(typeElement, context, ErrorCode.E_INVALID_OPTION);
            return false;
          }
          return true;
        }
        return true;
      }
      return false;
    }

    public override IColorOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
      if (_JsonElementExtension._isNull(json)) {
        return null;
      }

      // Only an explicitly null colorOption stops conversion here; an absent colorOption property
      // falls through to normal conversion.
      if (_JsonElementExtension._hasProperty(json, "colorOption")) {
        if (_JsonElementExtension._isNull(_JsonElementExtension._getProperty(json, "colorOption"))) {
          return null;
        }
      }

      IColorOption option = _ColorOptionConverterUtility._toColorOptionFromObject(json, context);

      // Each type has its own completeness rule: a CSS color needs a non-null color, and linear or
      // radial gradients need at least one color stop. For example, a linear option whose
      // colorStops list is empty returns null. Any other type is returned unchanged.
      if (option != null) {
        if (option.type == ColorOptionType.CssColor) {
          if (((ICssColorOption)option).color != null) {
            return option;
          } else {
            return null;
          }
        } else if (option.type == ColorOptionType.Linear) {
          List<IColorStopOption> l = (option as ILinearGradientOption).colorStops;
          if (l != null && l.Count > 0) {
            return option;
          } else {
            return null;
          }
        } else if (option.type == ColorOptionType.Radial) {
          List<IColorStopOption> l = (option as IRadialGradientOption).colorStops;
          if (l != null && l.Count > 0) {
            return option;
          } else {
            return null;
          }
        } else {
          return option;
        }
      }
      return null;
    }

    protected override IJsonSchemaDescription _createJsonSchemaDescription() {
      List<IJsonSchemaDescription> anyOfDescriptions = new List<IJsonSchemaDescription>();
      ArrayExtension.push(anyOfDescriptions, new _JsonSchemaRefDescription("ColorOption_0"));
      ArrayExtension.push(anyOfDescriptions, new _JsonSchemaRefDescription("ColorOption_1"));
      ArrayExtension.push(anyOfDescriptions, new _JsonSchemaRefDescription("ColorOption_2"));
      ArrayExtension.push(anyOfDescriptions, new _JsonSchemaRefDescription("ColorOption_3"));
      return new _JsonSchemaAnyOfDescription(anyOfDescriptions);
    }
  }

}
