/*
 * Base for option models that keeps an optional JsonElement, set by the constructor or __option
 * and returned from option(), with property-change notification inherited from
 * _NotifyPropertyChange.
 */
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NotifyPropertyChangeOptionModel : _NotifyPropertyChange, GrapeCity.DataVisualization.Options.IOption
    {
        JsonElement? _option;
        public JsonElement? __option { get { return _option; } set { _option = value; } }

        public JsonElement? option()
        {
            return __option;
        }

        public _NotifyPropertyChangeOptionModel(JsonElement? option = null)
        {
            __option = option;
        }

    }

}
