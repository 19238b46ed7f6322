/*
 * Supplies chart colors from a palette. The constructor keeps only Index-type palette items, and
 * _colorWithIndex cycles through them by index modulo their count. Each full pass through the
 * palette moves to the next factor in a fixed five-entry tint table, so repeated colors can still
 * be told apart. The tint is applied to plain CSS colors, to every gradient stop and to a
 * pattern's background color. _defaultColor lazily caches the result for index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using Date = GrapeCity.DataVisualization.TypeScript.Date;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public class _PaletteColorProvider : IPaletteColorProvider
    {
        readonly static ICssColor s_defaultColor = new _CssColor("");
        /// <summary>
        /// Tint factors, one per pass through the palette, wrapping after five passes; the first is
        /// 0 so the first pass uses the palette colors as given.
        /// </summary>
        readonly static List<double> s_patternImageTints = new List<double>() { 0, 0.71, 0.27, 0.75, 0.38 };

        /// <summary>
        /// Filled on the first _defaultColor call and never cleared; _colorOptions is only assigned
        /// in the constructor, so the cached value cannot go stale.
        /// </summary>
        IColor _defaultColorCache;

        public _PaletteColorProvider(List<IPaletteItemOption> paletteItemOptions)
        {
            _colorOptions = getColorOptions(paletteItemOptions);
        }

        /// <summary>
        /// Null items and items of other types are skipped; an Index item with no color becomes an
        /// empty-string CSS option, so it still takes a palette slot and later indices stay
        /// aligned.
        /// </summary>
        List<IColorOption> getColorOptions(List<IPaletteItemOption> paletteItemOptions)
        {
            List<IColorOption> colorOptions = new List<IColorOption>();
            foreach (IPaletteItemOption paletteItem in paletteItemOptions)
            {
                if (paletteItem != null)
                {
                    if (paletteItem.type == PaletteItemType.Index)
                    {
                        if (paletteItem.color == null)
                        {
                            colorOptions.push(new _CssColorOption(null, null, ""));
                        }
                        else
                        {
                            colorOptions.push(paletteItem.color);
                        }
                    }
                }
            }

            return colorOptions;
        }

        /// <summary>
        /// Dispatches on the concrete color class; any other kind of color falls back to the shared
        /// empty-string color instead of throwing.
        /// </summary>
        IColor buildColorWithTint(IColor color, double tint)
        {
            if (color is _CssColor cssColor)
            {
                return buildCssColorWithTint(cssColor.color, tint);
            }
            else if (color is _LinearGradientColor linearGradientColor)
            {
                return buildLinearGradientColorWithTint(linearGradientColor, tint);
            }
            else if (color is _RadialGradientColor radialGradientColor)
            {
                return buildRadialGradientColorWithTint(radialGradientColor, tint);
            }
            else if (color is _PatternColor patternColor)
            {
                return buildPatternColorWithTint(patternColor, tint);
            }
            else
            {
                return s_defaultColor;
            }
        }

        /// <summary>
        /// Only the background is tinted, by recursing through buildColorWithTint; the pattern
        /// itself is reused.
        /// </summary>
        IPatternColor buildPatternColorWithTint(IPatternColor patternColor, double tint)
        {
            return new _PatternColor(buildColorWithTint(patternColor.backgroundColor, tint), patternColor.pattern);
        }

        ICssColor buildCssColorWithTint(string color, double tint)
        {
            var cssColor = new _CssColor(color);
            // The tint argument is the palette index. For example, with 3 options and index 7,
            // floor(7/3) = 2 selects 0.27. This divides by the option count, so it relies on
            // _colorOptions being non-empty, which _colorWithIndex checks before calling in.
            double t = s_patternImageTints.get(Math.floor(tint / _colorOptions.Count) % s_patternImageTints.Count);
            return _ColorUtility._buildColorByTint(cssColor, t) as ICssColor;
        }

        ILinearGradientColor buildLinearGradientColorWithTint(ILinearGradientColor linearGradientColor, double tint)
        {
            List<IColorStop> colorStops = new List<IColorStop>();
            foreach (IColorStop colorStop in linearGradientColor.colorStops)
            {
                colorStops.push(new _ColorStop(buildCssColorWithTint(colorStop.color, tint).color, colorStop.stop));
            }
            // Every stop gets the same tint factor; the clone keeps the gradient's other settings
            // and only swaps in the new stops.
            return _LinearGradientColor._cloneWithColorStops(linearGradientColor as _LinearGradientColor, colorStops);
        }

        IRadialGradientColor buildRadialGradientColorWithTint(IRadialGradientColor radialGradientColor, double tint)
        {
            List<IColorStop> colorStops = new List<IColorStop>();
            foreach (IColorStop colorStop in radialGradientColor.colorStops)
            {
                colorStops.push(new _ColorStop(buildCssColorWithTint(colorStop.color, tint).color, colorStop.stop));
            }
            return new _RadialGradientColor(radialGradientColor.center, radialGradientColor.radius, radialGradientColor.focus, radialGradientColor.focusRadius, colorStops);
        }

        public List<IColorOption> _colorOptions { get; private set; }

        public IColor _defaultColor()
        {
            if (_defaultColorCache == null)
            {
                _defaultColorCache = _colorWithIndex(0);
            }
            return _defaultColorCache;
        }

        public IColor _colorWithIndex(double index)
        {
            if (_colorOptions == null || _colorOptions.Count == 0)
            {
                return s_defaultColor;
            }

            // With 3 options, index 7 picks option 1 (7 % 3).
            var colorOption = _colorOptions.get(index % _colorOptions.Count);
            IColor defaultColorCache = _OptionUtility._colorFromOption(colorOption);
            // An option that does not convert to a color falls back to the shared default instead
            // of returning null.
            if (defaultColorCache == null)
            {
                return s_defaultColor;
            }
            return buildColorWithTint(defaultColorCache, index);
        }
    }
}
