/*
 * Decides whether two chart option objects describe the same settings, with one comparer per
 * option kind, each exposed as a shared static instance. Every _equalsWith returns true at once
 * for the same reference, and most comparers return false when only one side is null. Each then
 * checks fields in turn and returns false at the first difference. Nested values go to other
 * comparers (numbers, value options, colors, padding) or to _StyleOptionExtension helpers, so
 * these comparers call into one another.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendsOptionEqualityComparer: IEqualityComparer<ILegendsOption>
    {
        public bool _equalsWith(ILegendsOption a, ILegendsOption b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a == null || b == null)
                return false;

            if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.left, b.left))
                return false;
            // Horizontal group alignment only matters when a has no left position. For example,
            // two legends both at left 10 with different groupHAlign values still compare equal.
            if (a.left == null && a.groupHAlign != b.groupHAlign)
                return false;
            if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.top, b.top))
                return false;
            // Likewise, vertical group alignment is compared only when a has no top position.
            if (a.top == null && a.groupVAlign != b.groupVAlign)
                return false;
            if (a.groupOrientation != b.groupOrientation)
                return false;
            return _PaddingOptionEqualityComparer._paddingOptionEqualityComparer._equalsWith(a.groupPadding, b.groupPadding);
        }

        public static readonly _LegendsOptionEqualityComparer _legendsOptionEqualityComparer = new();
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineDataPointStyleOptionEqualityComparer: IEqualityComparer<IDataPointStyleOption>
    {
        public bool _equalsWith(IDataPointStyleOption a, IDataPointStyleOption b)
        {
            if (ReferenceEquals(a, b))
                return true;
            // There is no null check here: a missing point or line style yields null. The helper
            // receives both line styles together with the whole point options as their base
            // styles.
            var aStyle = a?.lineStyle;
            var bStyle = b?.lineStyle;
            return _StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(aStyle, bStyle, a, b);
        }

        public static readonly _LineDataPointStyleOptionEqualityComparer _lineDataPointStyleOptionEqualityComparer = new();
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    public class _PaddingOptionEqualityComparer: IEqualityComparer<IPaddingOption>
    {
        public bool _equalsWith(IPaddingOption a, IPaddingOption b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a == null || b == null)
                return false;

            // Sides are compared in the order left, top, right, bottom through the default
            // value-option comparer, stopping at the first one that differs.
            if (!_ValueOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.left, b.left))
                return false;
            if (!_ValueOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.top, b.top))
                return false;
            if (!_ValueOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.right, b.right))
                return false;
            if (!_ValueOptionEqualityComparer._defaultEqualityComparer._equalsWith(a.bottom, b.bottom))
                return false;

            return true;
        }

        public static readonly _PaddingOptionEqualityComparer _paddingOptionEqualityComparer = new();
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    public class _PaletteItemOptionEqualityComparer: IEqualityComparer<IPaletteItemOption>
    {
        public bool _equalsWith(IPaletteItemOption a, IPaletteItemOption b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a == null || b == null)
                return false;
            // Type and data are checked before color, so colors are compared only for items that
            // already match in both.
            if (a.type != b.type || !_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(a.data, b.data))
                return false;
            return _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.color, b.color);
        }
        
        public static readonly _PaletteItemOptionEqualityComparer _paletteItemOptionEqualityComparer = new();
        
        /// <summary>
        /// Static initializers run in textual order, so the item comparer above already exists when
        /// it is handed to this array comparer for comparing palette arrays.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IPaletteItemOption> _paletteItemOptionArrayEqualityComparer = new _ArrayEqualityComparer<IPaletteItemOption>(_paletteItemOptionEqualityComparer);
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    public class _QuadrangleDataPointStyleOptionEqualityComparer: IEqualityComparer<IDataPointStyleOption>
    {
        public bool _equalsWith(IDataPointStyleOption a, IDataPointStyleOption b)
        {
            if (ReferenceEquals(a, b))
                return true;
            var with = a?.quadrangleStyle;
            var to = b?.quadrangleStyle;
            // When both quadrangle styles are the same object, including when both are null, the
            // points count as equal without comparing their other style fields.
            if (ReferenceEquals(with, to))
                return true;
            // Without a quadrangle style, each side is compared as its own point style. With one,
            // the point is cloned and the quadrangle style is merged into the clone, which leaves
            // a and b themselves unmerged.
            IStyleOption dataStyle = a;
            IStyleOption baseStyle = b;
            if (with != null && a != null)
            {
                dataStyle = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(a);
                _StyleOptionExtension._mergeStyleOption(dataStyle, with);
            }
            if (to != null && b != null)
            {
                baseStyle = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(b);
                _StyleOptionExtension._mergeStyleOption(baseStyle, to);
            }
            // Each border is checked against the merged styles as its base, and only then are the
            // merged styles compared as a whole.
            if (!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(with?.leftBorder, to?.leftBorder, dataStyle, baseStyle))
                return false;
            if (!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(with?.rightBorder, to?.rightBorder, dataStyle, baseStyle))
                return false;
            if (!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(with?.topBorder, to?.topBorder, dataStyle, baseStyle))
                return false;
            if (!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(with?.bottomBorder, to?.bottomBorder, dataStyle, baseStyle))
                return false;
            return _StyleOptionExtension._isStyleOptionEquals(dataStyle, baseStyle);
        }

        public static readonly _QuadrangleDataPointStyleOptionEqualityComparer _quadrangleDataPointStyleOptionEqualityComparer = new ();
    }
}
