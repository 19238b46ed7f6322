/*
 * Merges chart data-point and selection style options from a source into a destination. Only
 * source properties that are not null are applied, so null in the source never clears the
 * destination. Nested style objects are cloned into the destination when it has none and merged
 * field by field when it does. Destinations that implement the internal interfaces go through
 * _get/_set methods instead of property assignment. That internal path also skips border radii
 * whose corners are all null or zero.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DataPointStyleOptionExtension
    {
        /// <summary>
        /// A null on either side makes this a no-op. An internal destination is handed to the
        /// setter-based merge and returned from, so none of the property assignments below run for
        /// it.
        /// </summary>
        public static void _mergeDataPointStyleOption(IDataPointStyleOption dst, IDataPointStyleOption src)
        {
            if (src == null || dst == null)
            {
                return;
            }
            if (dst is IInternalDataPointStyleOption)
            {
                _mergeToInternalDataPointStyleOption((IInternalDataPointStyleOption)dst, src);
                return;
            }
            if (src.strokeOpacity != null)
            {
                dst.strokeOpacity = src.strokeOpacity;
            }
            if (src.fill != null)
            {
                dst.fill = src.fill;
            }
            if (src.fillOpacity != null)
            {
                dst.fillOpacity = src.fillOpacity;
            }
            // With no destination background style, a clone of the source's is stored rather than
            // the source instance; otherwise the source's fields are merged into the existing one.
            if (src.backgroundStyle != null)
            {
                if (dst.backgroundStyle == null)
                {
                    dst.backgroundStyle = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.backgroundStyle);
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst.backgroundStyle, src.backgroundStyle);
                }
            }
            if (src.stroke != null)
            {
                dst.stroke = src.stroke;
            }
            if (src.strokeWidth != null)
            {
                dst.strokeWidth = src.strokeWidth;
            }
            if (src.strokeDasharray != null)
            {
                dst.strokeDasharray = src.strokeDasharray;
            }
            if (src.symbolStyle != null)
            {
                if (dst.symbolStyle == null)
                {
                    dst.symbolStyle = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.symbolStyle);
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst.symbolStyle, src.symbolStyle);
                }
            }
            if (src.symbolShape != null)
            {
                dst.symbolShape = src.symbolShape;
            }
            if (src.symbolSize != null)
            {
                dst.symbolSize = src.symbolSize;
            }
            // Here the radius is assigned as is, even when every corner is zero; the internal path
            // below filters empty radii and stores a clone instead.
            if (src.borderRadius != null)
            {
                dst.borderRadius = src.borderRadius;
            }
            // Quadrangle styles use their own clone maker and merge, which also handle the four
            // border sub-styles.
            if (src.quadrangleStyle != null)
            {
                if (dst.quadrangleStyle == null)
                {
                    dst.quadrangleStyle = _QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(src.quadrangleStyle);
                }
                else
                {
                    _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(dst.quadrangleStyle, src.quadrangleStyle);
                }
            }
            if (src.lineStyle != null)
            {
                if (dst.lineStyle == null)
                {
                    dst.lineStyle = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.lineStyle);
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst.lineStyle, src.lineStyle);
                }
            }
        }
        /// <summary>
        /// Same null and internal-destination handling as the data-point merge.
        /// </summary>
        public static void _mergeSelectionStyleOption(ISelectionStyleOption dst, ISelectionStyleOption src)
        {
            if (src == null || dst == null)
            {
                return;
            }
            if (dst is IInternalSelectionStyleOption)
            {
                _mergeToInternalSelectionStyleOption((IInternalSelectionStyleOption)dst, src);
                return;
            }
            _mergeDataPointStyleOption(dst, src);
            // Adorners are copied unconditionally after the data-point fields, so a null source
            // value clears the destination's adorners.
            dst.adorners = src.adorners;
        }
        /// <summary>
        /// Mirrors the public merge field for field but reads and writes through the internal
        /// interface's _get and _set methods.
        /// </summary>
        public static void _mergeToInternalDataPointStyleOption(IInternalDataPointStyleOption dst, IDataPointStyleOption src)
        {
            if (dst == null || src == null)
            {
                return;
            }
            if (src.fillOpacity != null)
            {
                dst._setFillOpacity(src.fillOpacity);
            }
            if (src.strokeOpacity != null)
            {
                dst._setStrokeOpacity(src.strokeOpacity);
            }
            if (src.fill != null)
            {
                dst._setFill(src.fill);
            }
            if (src.backgroundStyle != null)
            {
                if (dst._getBackgroundStyle() == null)
                {
                    dst._setBackgroundStyle(_StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.backgroundStyle));
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst._getBackgroundStyle(), src.backgroundStyle);
                }
            }
            if (src.stroke != null)
            {
                dst._setStroke(src.stroke);
            }
            if (src.strokeWidth != null)
            {
                dst._setStrokeWidth(src.strokeWidth);
            }
            if (src.strokeDasharray != null)
            {
                dst._setStrokeDasharray(src.strokeDasharray);
            }
            if (src.symbolStyle != null)
            {
                if (dst._getSymbolStyle() == null)
                {
                    dst._setSymbolStyle(_StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.symbolStyle));
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst._getSymbolStyle(), src.symbolStyle);
                }
            }
            if (src.symbolShape != null)
            {
                dst._setSymbolShape(src.symbolShape);
            }
            if (src.symbolSize != null)
            {
                dst._setSymbolSize(src.symbolSize);
            }
            if (src.borderRadius != null)
            {
                // A radius whose corners are all null or zero is ignored, so a source with every
                // corner at 0 leaves the destination's existing radius in place.
                if (!_isBorderRadiusOptionEmpty(src.borderRadius))
                {
                    dst._setBorderRadius(_BorderRadiusOptionCloneMaker._borderRadiusOptionCloneMaker._cloneOf(src.borderRadius));
                }
            }
            if (src.quadrangleStyle != null)
            {
                if (dst._getQuadrangleStyle() == null)
                {
                    dst._setQuadrangleStyle(_QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(src.quadrangleStyle));
                }
                else
                {
                    _QuadrangleStyleOptionExtension._mergeQuadrangleStyleOption(dst._getQuadrangleStyle(), src.quadrangleStyle);
                }
            }
            if (src.lineStyle != null)
            {
                if (dst._getLineStyle() == null)
                {
                    dst._setLineStyle(_StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.lineStyle));
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst._getLineStyle(), src.lineStyle);
                }
            }
        }
        /// <summary>
        /// Runs the data-point merge first, then sets adorners even when the source's are null.
        /// </summary>
        public static void _mergeToInternalSelectionStyleOption(IInternalSelectionStyleOption dst, ISelectionStyleOption src)
        {
            if (src == null || dst == null)
            {
                return;
            }
            _mergeToInternalDataPointStyleOption(dst, src);
            dst._setAdorners(src.adorners);
        }
        /// <summary>
        /// Empty means both the horizontal and vertical radius are null or have no non-zero corner.
        /// The argument itself must not be null. Example: horizontal corners all 0 with vertical
        /// null gives true; any corner of 5 gives false.
        /// </summary>
        public static bool _isBorderRadiusOptionEmpty(IBorderRadiusOption borderRadius)
        {
            if (borderRadius.horizontalRadius != null && !(_isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius)))
            {
                return false;
            }
            if (borderRadius.verticalRadius != null && !(_isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius)))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// A null value and corners that are null or hold 0 all count as empty; the first non-zero
        /// corner found returns false.
        /// </summary>
        public static bool _isBorderRadiusValueOptionEmpty(IBorderRadiusValueOption value)
        {
            if (value == null)
            {
                return true;
            }
            if (value.topRight != null && value.topRight.value != 0)
            {
                return false;
            }
            if (value.topLeft != null && value.topLeft.value != 0)
            {
                return false;
            }
            if (value.bottomRight != null && value.bottomRight.value != 0)
            {
                return false;
            }
            if (value.bottomLeft != null && value.bottomLeft.value != 0)
            {
                return false;
            }
            return true;
        }
    }
}
