/*
 * Converts a JSON string into a symbol item option of Index type whose shape name is the raw
 * string, with shape content and item data left null. Matching against pattern, with or without
 * ignoreCase, is left to the base pattern converter.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringSymbolItemOptionConverter : _BaseJsonStringPatternConverter<ISymbolItemOption>
  {
    public _JsonStringSymbolItemOptionConverter(bool strictMode, string pattern = null, bool ignoreCase = false)
      : base(strictMode, pattern, ignoreCase)
    {
    }

    /** @override */
    public override ISymbolItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      JsonElement? arg = null;
      var shape = new _SymbolShapeOption(arg, context._strictMode);
      shape.content = null;
      shape.name = _JsonElementExtension._getString(json);
      return new _SymbolItemOption(arg, context._strictMode)
      {
        data = null,
        shape = shape,
        type = SymbolItemType.Index
      };
    }
  }
}
