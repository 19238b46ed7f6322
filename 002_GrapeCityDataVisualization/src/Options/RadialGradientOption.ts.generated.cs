/*
 * Deep-copies and compares radial gradient options. Cloning uses the object's own clone when it
 * has one. Otherwise it builds a _RadialGradientOption, copies the strict mode, base option data
 * and extent keyword, and rebuilds the color stop and position lists with their own clone makers.
 * Equality requires the same type and extent keyword and element-wise equal position and color
 * stop lists.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options {
    internal class _RadialGradientOptionCloneMaker : ICloneMaker<IRadialGradientOption> {
        public static readonly _RadialGradientOptionCloneMaker _radialGradientOptionCloneMaker = new _RadialGradientOptionCloneMaker();
        public IRadialGradientOption _cloneOf(IRadialGradientOption a) {
            if ((a as ICloneable<IRadialGradientOption>) != null)
            {
                return (a as ICloneable<IRadialGradientOption>).clone();
            }
            // When the source does not implement IOptionStrictMode, null is passed as its strict
            // mode.
            var option = new _RadialGradientOption(null, a is IOptionStrictMode ? (a as IOptionStrictMode)._strictMode : null);
            option._setOption(a.option());
            option.extentKeyword = a.extentKeyword;
            // Each list is copied only when present; a null list is not assigned on the copy, and
            // null entries inside a list stay null at the same index.
            if (a.colorStops != null)
            {
                var new_style_colorStops = new List<IColorStopOption>();
                for (var i = 0; i < a.colorStops.Count; i++)
                {
                    var k = a.colorStops[i];
                    // Each stop is cloned rather than shared, so changing a stop on the copy
                    // leaves the source's stops unchanged.
                    new_style_colorStops.Add(k == null ? null : _ColorStopOptionCloneMaker._colorStopOptionCloneMaker._cloneOf(k));
                }
                option.colorStops = new_style_colorStops;
            }
            if (a.position != null)
            {
                var new_style_position = new List<IGradientPositionOption>();
                for (var i = 0; i < a.position.Count; i++)
                {
                    var k = a.position[i];
                    new_style_position.Add(k == null ? null : _GradientPositionOptionCloneMaker._gradientPositionOptionCloneMaker._cloneOf(k));
                }
                option.position = new_style_position;
            }
            return option;
        }
    }
}
namespace GrapeCity.DataVisualization.Options {
    internal class _RadialGradientOptionEqualityComparer : Chart.IEqualityComparer<IRadialGradientOption> {
        public static readonly _RadialGradientOptionEqualityComparer _radialGradientOptionEqualityComparer = new _RadialGradientOptionEqualityComparer();
        public bool _equalsWith(IRadialGradientOption a, IRadialGradientOption b) {
            if ((object)a == (object)b)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            // The scalar checks come first and end the comparison early on a type or keyword
            // mismatch; positions are compared before color stops.
            if (a.type == b.type && a.extentKeyword == b.extentKeyword && _GradientPositionOptionEqualityComparer._gradientPositionOptionArrayEqualityComparer._equalsWith(a.position, b.position) && _ColorStopOptionEqualityComparer._colorStopOptionArrayEqualityComparer._equalsWith(a.colorStops, b.colorStops))
            {
                return true;
            }
            return false;
        }
    }
}
