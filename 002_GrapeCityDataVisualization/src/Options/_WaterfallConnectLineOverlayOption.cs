/*
 * Waterfall connector line overlay whose type string is fixed to
 * _Constants.WATERFALL_CONNECTOR_LINE_TYPE_1 in the constructor, with a connector line style that
 * starts as null.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _WaterfallConnectLineOverlayOption : _OverlayOption, IWaterfallConnectLineOverlayOption, IOverlayOption, IOption
    {
        private IStyleOption _connectorLineStyle;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        public override string type
        {
            get { return __type; }
            // The setter discards every value, so writes through this property, whatever their
            // source, leave type unchanged.
            set { }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), new object[] { true })]
        public IStyleOption connectorLineStyle
        {
            get { return _connectorLineStyle; }
            set
            {
                if ((object)_connectorLineStyle != (object)value)
                    _connectorLineStyle = value;
            }
        }

        public _WaterfallConnectLineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // __type is written through the field because the property setter ignores all values.
            __type = _Constants.WATERFALL_CONNECTOR_LINE_TYPE_1;
            connectorLineStyle = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
