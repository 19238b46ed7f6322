/*
 * Holds five independent strings for stock data: high, low, open, close and x. Every property
 * starts null. Values are filled in only when the constructor receives a JSON element, which it
 * passes to JsonOption.to under the given strict mode. The setters compare strings by content, so
 * assigning an equal string changes nothing. Nothing in this class links the five values to each
 * other or checks that any of them is set.
 */
namespace GrapeCity.DataVisualization.Options
{
    using GrapeCity.DataVisualization.Chart;
    using System.Text.Json;

    public class _StockFieldOption : _Option, IStockFieldOption, IOption
    {
        private string _high;

        private string _low;

        private string _open;

        private string _close;

        private string _x;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { false })]
        public string high
        {
            get
            {
                return _high;
            }

            // For strings, != compares characters, not references, so a new string instance with
            // the same text leaves the existing reference in place.
            set
            {
                if (_high != value)
                {
                    _high = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { false })]
        public string low
        {
            get
            {
                return _low;
            }

            set
            {
                if (_low != value)
                {
                    _low = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { false })]
        public string open
        {
            get
            {
                return _open;
            }

            set
            {
                if (_open != value)
                {
                    _open = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { false })]
        public string close
        {
            get
            {
                return _close;
            }

            set
            {
                if (_close != value)
                {
                    _close = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { false })]
        public string x
        {
            get
            {
                return _x;
            }

            set
            {
                if (_x != value)
                {
                    _x = value;
                }
            }
        }

        /// <summary>
        /// The base receives no JSON. The element is applied only at the end of this body, after
        /// every field has been reset, so the resets cannot overwrite what JsonOption.to assigns.
        /// </summary>
        public _StockFieldOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
        {
            _high = default;
            _low = default;
            _open = default;
            _close = default;
            _x = default;
            // With a null option the instance keeps all five fields null; the same holds for any
            // field the JSON does not set.
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
