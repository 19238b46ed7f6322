/*
 * Reads a list of filter options by handing the JSON to _ArrayConverter._toArrayOption, which
 * applies the item converter given here to each entry.
 */
using GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _FilterEncodingOptionsConverter : _BaseOptionConverter<List<IFilterEncodingOption>>
    {
        public _FilterEncodingOptionsConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<IFilterEncodingOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Each item gets a new _FilterEncodingOptionConverter built from this instance's
            // _strictMode, while the options that converter creates take their strict mode from
            // ctx.
            return _ArrayConverter._toArrayOption(json, context, new List<IFilterEncodingOption>(), (item, ctx) => { return new _FilterEncodingOptionConverter(_strictMode)._fromJson(item, ctx); }, false);
        }
    }
}
