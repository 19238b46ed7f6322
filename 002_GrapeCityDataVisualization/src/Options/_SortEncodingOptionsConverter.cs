/*
 * Reads a list of sort encoding options by handing the JSON to _ArrayConverter._toArrayOption,
 * with _fromJsonItem as the reader for each item.
 */
namespace GrapeCity.DataVisualization.Options;

using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

public class _SortEncodingOptionsConverter : _BaseOptionConverter<List<ISortEncodingOption?>?>
{
    public _SortEncodingOptionsConverter(bool strictMode) : base(strictMode)
    {
    }

    public override List<ISortEncodingOption?>? _fromJson(JsonElement json, Chart.IJsonDeserializerContext context)
    {
        return _ArrayConverter._toArrayOption<ISortEncodingOption>(json, context, new List<ISortEncodingOption?>(), this._fromJsonItem, true);
    }

    private ISortEncodingOption? _fromJsonItem(JsonElement json, IJsonDeserializerContext context)
    {
        // Each item gets a fresh _SortEncodingOptionConverter with this converter's strict mode,
        // so an item may be an object, an order string or number, or null.
        return new _SortEncodingOptionConverter(this._strictMode)._fromJson(json, context);
    }
}
