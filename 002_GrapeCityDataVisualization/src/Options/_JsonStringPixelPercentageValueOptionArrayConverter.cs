/*
 * Reads a JSON string holding several pixel-or-percentage values into a list of value options, and
 * leaves the per-item work to the base array converter. The constructor only stores the range
 * settings and the empty-string setting. Each is passed unchanged both to a fresh item converter
 * and to the item converter used for the schema description, so both see the same bounds.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringPixelPercentageValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
  {
      private readonly bool _acceptEmptyString;

      private readonly double? _minPercentage;

      private readonly double? _maxPercentage;

      private readonly bool _leftClose;

      private readonly bool _rightClose;

      /// <summary>
      /// The defaults differ from the item converter: maxPercentage is null here, while the item
      /// converter defaults it to 1. Array items therefore pass a null upper bound unless one is
      /// given.
      /// </summary>
      public _JsonStringPixelPercentageValueOptionArrayConverter(bool strictMode, bool acceptNullItem = true, bool acceptEmptyString = true, double? minPercentage = 0d, double? maxPercentage = null, bool leftClose = true, bool rightClose = false)
          : base(strictMode, acceptNullItem)
      {
          this._acceptEmptyString = acceptEmptyString;

          this._minPercentage = minPercentage;

          this._maxPercentage = maxPercentage;

          this._leftClose = leftClose;

          this._rightClose = rightClose;

      }

      /** @override */
      public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
      {
        if (_JsonElementExtension._isString(json))
        {
          // Outside strict mode any string is accepted without the base check; a non-string is
          // always rejected.
          if (context._strictMode.HasValue && context._strictMode.Value)
            return base._canConvert(json, context);

          return true;
        }

        return false;
      }

      /** @override */
      protected override IJsonDeserializerConverter<IValueOption> _createJsonStringItemConverter()
      {
        return new _JsonStringPixelPercentageValueOptionConverter(this._strictMode, this._acceptEmptyString, this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose);
      }

      /** @override */
      protected override IJsonSchemaDescription _createJsonSchemaDescription()
      {
        return new _JsonStringPixelPercentageValueOptionConverter(this._strictMode, this._acceptEmptyString, this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose)._getJsonSchemaDescription();
      }

  }
}
