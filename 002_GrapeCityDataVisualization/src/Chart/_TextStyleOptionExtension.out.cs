/*
 * Merges a text style option into an internal one property by property: each property set on the
 * source overwrites the destination's, each unset one leaves it alone, and text decoration is
 * merged down to its three flags.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _TextStyleOptionExtension
    {
        public static void _mergeToInternalTextStyleOption(IInternalTextStyleOption des, ITextStyleOption src)
        {
            // A null destination or source makes the call do nothing.
            if (des == null || src == null)
                return;

            // Used only in the branch where the destination already has a decoration.
            bool? overline = default, underline = default;
            if (src.opacity != null)
                _IInternalChartOptionExtension._setOpacity(des, src.opacity);
            if (src.color != null)
                _IInternalChartOptionExtension._setColor(des, src.color);
            if (src.fontFamily != null)
                _IInternalChartOptionExtension._setFontFamily(des, src.fontFamily);
            if (src.fontSize != null)
                _IInternalChartOptionExtension._setFontSize(des, src.fontSize);
            if (src.fontWeight != null)
                _IInternalChartOptionExtension._setFontWeight(des, src.fontWeight);
            if (src.fontStyle != null)
                _IInternalChartOptionExtension._setFontStyle(des, src.fontStyle);
            if (src.textDecoration != null)
            {
                // A destination without a decoration takes the value _cloneOf builds from the
                // source's whole decoration; one that has a decoration keeps it and takes only the
                // flags the source sets.
                var it = _IInternalChartOptionExtension._getTextDecoration(des);
                if (it == null)
                    _IInternalChartOptionExtension._setTextDecoration(des,
                        _TextDecorationOptionCloneMarker._textDecorationOptionCloneMarker._cloneOf(src
                            .textDecoration));
                else
                {
                    overline = src.textDecoration.overline;
                    underline = src.textDecoration.underline;
                    if (src.textDecoration.lineThrough != null)
                        it.lineThrough = src.textDecoration.lineThrough;
                    // Example: destination {underline: true} and source {overline: true,
                    // underline: null} give {overline: true, underline: true}.
                    if (overline != null)
                        it.overline = overline;
                    if (underline != null)
                        it.underline = underline;
                }
            }

            if (src.overflow != null)
                _IInternalChartOptionExtension._setOverflow(des, src.overflow);
            if (src.writingMode != null)
                _IInternalChartOptionExtension._setWritingMode(des, src.writingMode);
            if (src.alignment != null)
                _IInternalChartOptionExtension._setAlignment(des, src.alignment);
        }
    }
}
