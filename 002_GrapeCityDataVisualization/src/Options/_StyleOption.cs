/*
 * Adds cloning to _BaseStyleOption. Unlike its sibling options, the constructor forwards the JSON
 * element straight to the base. clone builds a JSON-less copy with the same strict mode, passes
 * option() through _setOption, then applies _copyStyleTo.
 */
namespace GrapeCity.DataVisualization.Options
{
    using GrapeCity.DataVisualization.Chart;
    using System;
    using System.Text.Json;

    public class _StyleOption : _BaseStyleOption, ICloneable<IStyleOption>
    {
        public _StyleOption(JsonElement? option = default, bool? strictMode = default) : base(option, strictMode)
        {
        }

        public IStyleOption clone()
        {
            var _StyleOption01 = default(_StyleOption);

            _StyleOption01 = new _StyleOption(default, _strictMode);
            _StyleOption01._setOption(option());
            _copyStyleTo(_StyleOption01);
            return _StyleOption01;
        }
    }
}
