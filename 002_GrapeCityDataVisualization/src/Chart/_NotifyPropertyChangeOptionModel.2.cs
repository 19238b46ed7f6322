/*
 * Base for option models that keeps the optional JSON element passed at construction, readable
 * through both the __option property and the option() method.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using System.Text.Json;

    public class _NotifyPropertyChangeOptionModel : _NotifyPropertyChange, IOption
    {
        private JsonElement? __option_field;

        public JsonElement? __option
        {
            get
            {
                return this.__option_field;
            }
            set
            {
                this.__option_field = value;
            }
        }

        public JsonElement? option()
        {
            return this.__option;
        }

        /// <summary>
        /// The argument defaults to no element, so models built without JSON hold null.
        /// </summary>
        public _NotifyPropertyChangeOptionModel(JsonElement? option = default(JsonElement?))
        {
            this.__option = option;
        }
    }
}
