/*
 * Turns a plain string into a symbol item whose shape carries that string as its name. The type is
 * set to SymbolItemType.None, and data and content are null. Since _canConvert is not overridden,
 * the base pattern converter decides which strings are accepted, using the optional pattern and
 * case setting from the constructor.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
    // Converts
    // 'cross' -> { shape: { name: 'cross' } }
    public class _JsonStringSymbolItemOptionConverter : _BaseJsonStringPatternConverter<ISymbolItemOption>
    {
        public _JsonStringSymbolItemOptionConverter(bool strictMode, string pattern = null, bool ignoreCase = false) : base(strictMode, pattern, ignoreCase)
        {
        }
        public override ISymbolItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            _SymbolShapeOption symbolShape = default;
            JsonElement? jsonOption = default;
            jsonOption = default;
            // Neither the shape nor the item has a backing JSON element, because both come from a
            // bare string.
            symbolShape = new _SymbolShapeOption(jsonOption, context._strictMode);
            symbolShape.content = null;
            symbolShape.name = json._getString();
            return new _SymbolItemOption(jsonOption, context._strictMode)
            {
                data = null,
                shape = symbolShape,
                type = SymbolItemType.None
            };
        }
    }
}
