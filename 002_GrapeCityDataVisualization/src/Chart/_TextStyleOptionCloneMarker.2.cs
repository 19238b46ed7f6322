/*
 * Copies a text style option. Objects that can clone themselves do so; anything else is rebuilt as
 * a fresh _TextStyleOption with its strict mode carried over and every style property copied
 * across. A shared static instance lets callers use it without constructing their own.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextStyleOptionCloneMarker : ICloneMaker<ITextStyleOption>
    {
        public ITextStyleOption _cloneOf(ITextStyleOption other)
        {
            if (other is ICloneable<ITextStyleOption>)
            {
                return ((ICloneable<ITextStyleOption>)other).clone();
            }

            bool? strictMode = null;
            if (other is IOptionStrictMode)
            {
                strictMode = ((IOptionStrictMode)other)._strictMode;
            }

            _TextStyleOption textStyle;
            JsonElement? nullJson = null;
            // A null JSON element starts an empty text style. The whole option object is applied
            // first and each property setter runs afterwards, so the property values are the last
            // ones applied.
            textStyle = new _TextStyleOption(nullJson, strictMode);
            textStyle._setOption(other.option());
            // Color is copied only when set, so a null color leaves whatever the option step
            // produced.
            if (other.color != null)
            {
                textStyle._setColor(other.color);
            }
            textStyle._setOpacity(other.opacity);
            textStyle._setFontSize(other.fontSize);
            textStyle._setFontFamily(other.fontFamily);
            textStyle._setFontWeight(other.fontWeight);
            textStyle._setFontStyle(other.fontStyle);
            // Text decoration is passed through its own clone marker, and a null decoration stays
            // null.
            textStyle._setTextDecoration(other.textDecoration == null ? null : _TextDecorationOptionCloneMarker._textDecorationOptionCloneMarker._cloneOf(other.textDecoration));
            textStyle._setOverflow(other.overflow);
            textStyle._setWritingMode(other.writingMode);
            textStyle._setAlignment(other.alignment);
            return textStyle;
        }

        public _TextStyleOptionCloneMarker()
        {
        }

        public static readonly _TextStyleOptionCloneMarker _textStyleOptionCloneMarker = new _TextStyleOptionCloneMarker();
    }
}
