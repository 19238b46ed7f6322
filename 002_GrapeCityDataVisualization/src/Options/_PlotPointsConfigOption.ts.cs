/*
 * Configuration for plot points, holding a single nullable list of axis options. The constructor
 * clears the list and then applies the JSON through _setOption, so parsed axes are not
 * overwritten.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _PlotPointsConfigOption : _Option, IPlotPointsConfigOption {

        public _PlotPointsConfigOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode) {
            this.axes = null;

            if (option != null) {
                this._setOption(option);
            }
        }

        #region JSON APIs

        /// <summary>
        /// Accepts a JSON object, a JSON array or null, with both non-null converters tagged
        /// _AxisOption.
        /// </summary>
        private List<IAxisOption> _axes;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_AxisOption")]
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_AxisOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public List<IAxisOption> axes {
            get {
                return this._axes;
            }
            set {
                if (this._axes != value) {
                    this._axes = value;
                }
            }
        }

        #endregion
    }
}
