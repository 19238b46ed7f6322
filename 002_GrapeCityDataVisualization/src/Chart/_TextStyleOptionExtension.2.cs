/*
 * Copies every text style value the source has set onto an internal text style option through its
 * _set methods. Values the source leaves unset stay as they are on the destination, and a null on
 * either side does nothing.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _TextStyleOptionExtension
    {
        public static void _mergeToInternalTextStyleOption(IInternalTextStyleOption? des, ITextStyleOption? src)
        {
            if (des == null || src == null)
            {
                return;
            }
            if (src.opacity.HasValue)
            {
                des._setOpacity(src.opacity);
            }
            if (src.color != null)
            {
                des._setColor(src.color);
            }
            if (src.fontFamily != null)
            {
                des._setFontFamily(src.fontFamily);
            }
            if (src.fontSize != null)
            {
                des._setFontSize(src.fontSize);
            }
            if (src.fontWeight != null)
            {
                des._setFontWeight(src.fontWeight);
            }
            if (src.fontStyle.HasValue)
            {
                des._setFontStyle(src.fontStyle);
            }
            // A decoration is passed on through _cloneOf only if at least one of lineThrough,
            // overline or underline is set. A decoration with all three unset leaves the
            // destination's current decoration in place.
            if (src.textDecoration != null)
            {
                if (src.textDecoration.lineThrough.HasValue
                    || src.textDecoration.overline.HasValue
                    || src.textDecoration.underline.HasValue)
                {
                    des._setTextDecoration(_TextDecorationOptionCloneMarker._textDecorationOptionCloneMarker._cloneOf(src.textDecoration));
                }
            }
            if (src.overflow.HasValue)
            {
                des._setOverflow(src.overflow);
            }
            if (src.writingMode.HasValue)
            {
                des._setWritingMode(src.writingMode);
            }
            if (src.alignment.HasValue)
            {
                des._setAlignment(src.alignment);
            }
        }
    }
}
