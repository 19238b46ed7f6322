/*
 * Converts one JSON string into a pixel or percentage value option. It hands the text, the source
 * element and the stored percentage bounds to _parseStringPixelPercentageValueOption. The base
 * converter gets an empty pattern and the acceptEmptyString flag. The default bounds are 0 and 1,
 * with leftClose true and rightClose false.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringPixelPercentageValueOptionConverter : _BaseJsonStringValueOptionConverter
  {
    private readonly double? _minPercentage;

    private readonly double? _maxPercentage;

    private readonly bool _leftClose;

    private readonly bool _rightClose;

    public _JsonStringPixelPercentageValueOptionConverter(bool strictMode, bool acceptEmptyString = true, double? minPercentage = 0d, double? maxPercentage = 1d, bool leftClose = true, bool rightClose = false)
      : base(strictMode, "", acceptEmptyString)
    {
      this._minPercentage = minPercentage;

      this._maxPercentage = maxPercentage;

      this._leftClose = leftClose;

      this._rightClose = rightClose;
    }

    /** @override */
    protected override IValueOption _createValueOption(JsonElement json, IJsonDeserializerContext context)
    {
      return _ValueOptionExtension._parseStringPixelPercentageValueOption(_JsonElementExtension._getString(json), json, this._minPercentage, this._maxPercentage, this._leftClose, this._rightClose);
    }
  }
}
