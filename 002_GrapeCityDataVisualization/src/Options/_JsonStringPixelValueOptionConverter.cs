/*
 * Converts one JSON string into a pixel value option by passing the text and the source element to
 * _parseStringPixelValueOption. Empty-string acceptance is set through the base converter, whose
 * pattern is empty.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringPixelValueOptionConverter : _BaseJsonStringValueOptionConverter
  {
    public _JsonStringPixelValueOptionConverter(bool strictMode, bool acceptEmptyString = true)
      : base(strictMode, "", acceptEmptyString)
    {
    }

    /** @override */
    protected override IValueOption _createValueOption(JsonElement json, IJsonDeserializerContext context)
    {
      return _ValueOptionExtension._parseStringPixelValueOption(_JsonElementExtension._getString(json), json);
    }
  }
}
