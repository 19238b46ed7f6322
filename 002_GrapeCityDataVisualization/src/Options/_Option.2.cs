/*
 * Base for the option classes: it keeps the strict-mode flag and the raw JSON element, storing the
 * element through _setOption and applying it with JsonOption.to when present. The subclasses here
 * pass null, so for them _option stays null after construction unless _setOption is called.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _Option : IOptionStrictMode, IOption
    {
        internal JsonElement? _option;


        private bool? _strictMode_;

        public _Option(JsonElement? option = null, bool? strictMode = null)
        {

            _strictMode_ = strictMode;


            _setOption(option);
            if (option is JsonElement value)
            {

                JsonOption.to(this, option, strictMode);
            }
        }



        public void _setOption(JsonElement? option)
        {

            _option = option;
        }



        public JsonElement? option()
        {

            return _option;
        }

        /// <summary>
        /// Read-only and fixed at construction; JsonIgnore keeps it out of JSON handling.
        /// </summary>
        [JsonIgnore]
        public bool? _strictMode
        {
            get
            {
                return _strictMode_;
            }
        }
    }
}
