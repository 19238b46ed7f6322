/*
 * Holds the argument of the axes common scale plugin, which is the axis type whose axes share a
 * scale. The type defaults to X and is overwritten from a JSON element when one is given.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Arguments of the axes common scale plugin: the type of the axes that share one scale.
    /// </summary>
    public class _AxesCommonScaleArgumentsOption : _Option, IAxesCommonScaleArgumentsOption, IOption
    {
        private AxisType _type;

        /// <summary>
        /// Two deserializer converters are attached to the enum property, and each receives true
        /// and the AxisType type as arguments.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(AxisType) })]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(AxisType) })]
        public AxisType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The base gets null instead of the option, and the option is applied afterwards. Because
        /// X is set before JsonOption.to runs, a JSON value overrides it and a missing one leaves
        /// X.
        /// </summary>
        public _AxesCommonScaleArgumentsOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _type = AxisType.X;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
