/*
 * Holds the list of numeric bin steps used by a bin transform. The list is null by default and is
 * filled from a JSON number array when the constructor gets an element; the setter replaces the
 * list by reference.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _BinOption : _Option, IBinOption
    {
        private List<double> _steps;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonArrayNumberArrayConverter), true)]
        public List<double> steps
        {
            get { return _steps; }
            set
            {
                if (_steps != value)
                    _steps = value;
            }
        }

        public _BinOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _steps = null;
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
