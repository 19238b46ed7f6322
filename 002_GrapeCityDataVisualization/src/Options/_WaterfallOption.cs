/*
 * Holds the waterfall settings: a connector line flag, the connector line style, a flag for
 * showing a total, and the total's label. The constructor turns both flags off and clears the
 * style and label. It then applies any JSON element through JsonOption.to, so JSON values override
 * these defaults.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _WaterfallOption : _Option, IWaterfallOption, IOption
    {
        private bool _connectorLines;
        private IStyleOption _connectorLineStyle;
        private bool _showTotal;
        private string _totalLabel;

        /// <summary>
        /// The boolean converter is the only one listed, so no null converter applies here, unlike
        /// for the style and the label below.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), new object[] { true })]
        public bool connectorLines
        {
            get { return _connectorLines; }
            set
            {
                if (_connectorLines != value)
                    _connectorLines = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), new object[] { true })]
        public IStyleOption connectorLineStyle
        {
            get { return _connectorLineStyle; }
            set
            {
                // Reference comparison, so an equal but separate style object still replaces the
                // stored one.
                if ((object)_connectorLineStyle != (object)value)
                    _connectorLineStyle = value;
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), new object[] { true })]
        public bool showTotal
        {
            get { return _showTotal; }
            set
            {
                if (_showTotal != value)
                    _showTotal = value;
            }
        }

        /// <summary>
        /// totalLabel accepts a JSON null as well as a string and is null by default.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        public string totalLabel
        {
            get { return _totalLabel; }
            set
            {
                // String != compares contents, so assigning an equal string leaves the stored
                // instance in place.
                if (_totalLabel != value)
                    _totalLabel = value;
            }
        }

        public _WaterfallOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            connectorLines = false;
            connectorLineStyle = null;
            showTotal = false;
            totalLabel = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
