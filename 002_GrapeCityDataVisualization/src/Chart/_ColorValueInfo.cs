/*
 * Wraps a color as a chart value that can be turned into a string object. Only a _CssColor yields
 * text, through its color string. Any other color makes _stringify return null, and _toString
 * hands that result to _StringObject._toTemplateString.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorValueInfo : _ValueInfo, IColorValue
    {
        private readonly IColor _value;

        public _ColorValueInfo(IColor value)
        {
            _value = value;
        }

        public IColor value
        { 
            get
            {
                return _value;
            }
        }

        public IStringObject _stringify()
        {
            var colorString = _color(_value);
            if (colorString != null)
            {
                return new _StringObject("String", colorString);
            }

            return null;
        }

        private string _color(IColor color)
        {
            // Other IColor kinds have no text form here.
            var cssColor = color as _CssColor;
            if (cssColor != null)
            {
                return cssColor.color;
            }

            return null;
        }

        public override string _toString(string format = null, string type = null)
        {
            return _StringObject._toTemplateString(_stringify());
        }

        /// <summary>
        /// Answers both its own class name and "ColorValue"; any other name gets null.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "_ColorValueInfo" || name == "ColorValue")
            {
                return this;
            }

            return null;
        }
    }
}
