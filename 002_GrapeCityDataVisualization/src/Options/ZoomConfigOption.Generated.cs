/*
 * Holds a chart's zoom settings: a zoom mode string, two mouse-interaction switches and a nested
 * zoom-button option. Every field starts null. When a JSON element is given, JsonOption.to fills
 * the fields through the converters named on each property. The two boolean getters report an
 * unset field as true.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <inheritdoc cref="IZoomConfigOption"/>
    public class _ZoomConfigOption : _Option, IZoomConfigOption
    {
        private string _zoomMode;
        /// <summary>
        /// Kept nullable so that "not set" stays distinct from false; the getter maps null to true.
        /// </summary>
        private bool? _enableMouseWheel;
        private bool? _enableMouseDoubleClick;
        private IZoomButtonOption _zoomButtons;

        /// <inheritdoc cref="IZoomConfigOption.zoomMode"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string zoomMode
        {
            get
            {
                return this._zoomMode;
            }
            set
            {
                if (this._zoomMode != value)
                {
                    this._zoomMode = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomConfigOption.zoomButtons"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ZoomButtonOption")]
        public IZoomButtonOption zoomButtons
        {
            get
            {
                return this._zoomButtons;
            }
            set
            {
                if ((this._zoomButtons != value))
                {
                    this._zoomButtons = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomConfigOption.enableMouseDoubleClick"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? enableMouseDoubleClick
        {
            get
            {
                // A null field reads as true, while an explicit false reads as false; setting null
                // brings back the true reading.
                return this._enableMouseDoubleClick ?? (true);
            }
            set
            {
                // Compares with the stored field, not the getter, so assigning true to an unset
                // field still stores true even though the getter already returned true.
                if (this._enableMouseDoubleClick != value)
                {
                    this._enableMouseDoubleClick = value;
                }
            }
        }

        /// <inheritdoc cref="IZoomConfigOption.enableMouseWheel"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? enableMouseWheel
        {
            get
            {
                return this._enableMouseWheel ?? (true);
            }
            set
            {
                if (this._enableMouseWheel != value)
                {
                    this._enableMouseWheel = value;
                }
            }
        }

        public _ZoomConfigOption(JsonElement? option = null, bool? strictMode = null) : base(default, strictMode)
        {
            this._enableMouseWheel = default;
            this._enableMouseDoubleClick = default;
            // Stays null unless it is set directly or given in the JSON, where the object
            // converter for this property is named with _ZoomButtonOption.
            this._zoomButtons = null;
            this._zoomMode = null;
            if ((option != null))
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
