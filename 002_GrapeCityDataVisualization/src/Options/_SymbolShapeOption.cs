/*
 * Holds a symbol shape as two optional strings, name and content, and can copy itself.
 * Construction resets both to null before applying any JSON element through JsonOption.to. clone
 * builds a fresh instance without JSON, keeps the same strict mode and transfers the state
 * directly rather than parsing anything again.
 */
namespace GrapeCity.DataVisualization.Options
{
    using GrapeCity.DataVisualization.Chart;
    using System;
    using System.Text.Json;

    public class _SymbolShapeOption : _Option, ISymbolShapeOption, IOption, ICloneable<ISymbolShapeOption>
    {
        private string _name;

        private string _content;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        public string name
        {
            get
            {
                return _name;
            }

            set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        public string content
        {
            get
            {
                return _content;
            }

            set
            {
                if (_content != value)
                {
                    _content = value;
                }
            }
        }

        public _SymbolShapeOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
        {
            _name = default;
            _content = default;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        public ISymbolShapeOption clone()
        {
            var _SymbolShapeOption01 = default(_SymbolShapeOption);

            _SymbolShapeOption01 = new _SymbolShapeOption(default, _strictMode);
            // Passes this instance's option() result to the copy through _setOption before the
            // shape fields are copied.
            _SymbolShapeOption01._setOption(option());
            // Writes the backing fields directly and skips the setters. Sharing the string
            // references is enough because strings are immutable, so the copy and the source
            // cannot affect each other's text.
            _SymbolShapeOption01._name = _name;
            _SymbolShapeOption01._content = _content;
            return _SymbolShapeOption01;
        }
    }
}
