/*
 * Adds no members of its own; unlike the other options here, it passes the JSON element and
 * strict-mode flag straight to the base constructor.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _ValueEncodingOption : _Option, IValueEncodingOption, IOption
    {
        public _ValueEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(option, strictMode)
        {
        }
    }
}
