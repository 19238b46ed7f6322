/*
 * Abstract base for filter encoding options that adds a nullable operate string. Its constructor
 * sets operate to null and deserializes only when given JSON; the derived filter classes shown
 * pass null, so each runs its own deserialization once its own defaults are set.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public abstract class _FilterEncodingOption : _EncodingOption, IFilterEncodingOption
    {
        private string _operate = null;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string operate
        {
            get
            {
                return this._operate;
            }
            set
            {
                if (this._operate != value)
                {
                    this._operate = value;
                }
            }
        }

        public _FilterEncodingOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            this._operate = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
