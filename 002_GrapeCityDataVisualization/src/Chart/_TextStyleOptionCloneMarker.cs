/*
 * Copies a text style option through the setters of a new instance. A source that clones itself
 * does so. Otherwise a new _TextStyleOption gets the source's strict mode when available and its
 * raw option, then each style member is set in turn, with the nested decoration cloned rather than
 * shared.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _TextStyleOptionCloneMarker : ICloneMaker<ITextStyleOption>
    {
        public readonly static _TextStyleOptionCloneMarker _textStyleOptionCloneMarker = new _TextStyleOptionCloneMarker();

        public ITextStyleOption _cloneOf(ITextStyleOption other)
        {
            if ((other as object) is ICloneable<ITextStyleOption>)
            {
                return ((ICloneable<ITextStyleOption>)((object)other)).clone();
            }

            bool? __strictMode = ((other as object) is IOptionStrictMode ? ((IOptionStrictMode)((object)other))._strictMode : null);

            _TextStyleOption clone = new _TextStyleOption(_option: null, _strictMode: __strictMode);
            clone._setOption(other.option());
            // Color is set only when present, so a null source color leaves the new instance's own
            // color untouched; the other members are passed along even when null.
            if (other.color != null)
            {
                clone._setColor(other.color);
            }

            clone._setOpacity(other.opacity);
            clone._setFontSize(other.fontSize);
            clone._setFontWeight(other.fontWeight);
            clone._setFontStyle(other.fontStyle);
            clone._setFontFamily(other.fontFamily);
            // A null decoration stays null; otherwise it goes through the text decoration clone
            // maker.
            clone._setTextDecoration((other.textDecoration == null ? null : _TextDecorationOptionCloneMarker._textDecorationOptionCloneMarker._cloneOf(other.textDecoration)));
            clone._setWritingMode(other.writingMode);
            clone._setAlignment(other.alignment);
            clone._setOverflow(other.overflow);

            return clone;
        }
    }
}
