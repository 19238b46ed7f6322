/*
 * Wraps a color as a chart value that can be turned into a template string. Only colors of the
 * _CssColor kind yield text. _stringify wraps their color string in a StringObject keyed "v", and
 * _toString passes that result to StringObject._toTemplateString, ignoring its format and type
 * arguments.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorValueInfo : _ValueInfo, IColorValue
    {
        private readonly IColor _value;

        public _ColorValueInfo(IColor value)
        {
            _value = value;
        }

        public override string _toString(string format = null, string type = null)
        {
            return StringObject._toTemplateString(_stringify());
        }

        /// <summary>
        /// Returns null for any IColor that is not a _CssColor.
        /// </summary>
        private string _getColorString(IColor color)
        {
            if (color is _CssColor)
            {
                return ((_CssColor)color).color;
            }
            return null;
        }

        public IColor value => _value;

        public IStringObject _stringify()
        {
            var value = _getColorString(_value);
            if (value != null)
            {
                return new StringObject("v", value);
            }
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Only these two interface names resolve to this instance; any other name gets null.
            if (name == "object" || name == "stringifyable")
            {
                return this;
            }

            return null;
        }
    }
}
