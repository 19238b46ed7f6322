/*
 * Fills gaps in an axis option from a parallel-axis option. Each scalar setting is copied only
 * where the axis leaves it null, so values already set on the axis win, while the parallel
 * option's rules are added to the axis's rule list. Style sub-options go through private helpers:
 * plain and label styles fall back to whichever side is non-null, or else have the axis object
 * filled field by field from the parallel one, and text styles are always rebuilt into a fresh
 * object. The axis option is changed in place and may end up holding style or padding objects
 * owned by the parallel option rather than its own.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public class _ParallelAxisOptionExtension
    {
        /// <summary>
        /// Mutates axisOption, and both arguments must be non-null because every branch reads their
        /// members without a check. Only null counts as unset. For example, axis max null and
        /// parallel max 100 gives axis max 100, while axis min 0 and parallel min 10 leaves min at
        /// 0.
        /// </summary>
        public static void _mergeFromParallelAxisOption(IAxisOption axisOption, IParallelAxisOption parallelAxisOption)
        {
            if (axisOption.axisLine == null)
            {
                if (parallelAxisOption.axisLine != null)
                {
                    axisOption.axisLine = parallelAxisOption.axisLine;
                }
            }

            if (axisOption.dateMode == null)
            {
                if (parallelAxisOption.dateMode != null)
                {
                    axisOption.dateMode = parallelAxisOption.dateMode;
                }
            }

            if (axisOption.labelTemplate == null)
            {
                if (parallelAxisOption.labelTemplate != null)
                {
                    axisOption.labelTemplate = parallelAxisOption.labelTemplate;
                }
            }

            if (axisOption.labels == null)
            {
                if (parallelAxisOption.labels != null)
                {
                    axisOption.labels = parallelAxisOption.labels;
                }
            }

            if (axisOption.labelAngle == null)
            {
                if (parallelAxisOption.labelAngle != null)
                {
                    axisOption.labelAngle = parallelAxisOption.labelAngle;
                }
            }

            if (axisOption.labelAlignment == null)
            {
                if (parallelAxisOption.labelAlignment != null)
                {
                    axisOption.labelAlignment = parallelAxisOption.labelAlignment;
                }
            }

            if (axisOption.logBase == null)
            {
                if (parallelAxisOption.logBase != null)
                {
                    axisOption.logBase = parallelAxisOption.logBase;
                }
            }

            if (axisOption.majorTickSize == null)
            {
                if (parallelAxisOption.majorTickSize != null)
                {
                    axisOption.majorTickSize = parallelAxisOption.majorTickSize;
                }
            }

            if (axisOption.majorTicks == null)
            {
                if (parallelAxisOption.majorTicks != null)
                {
                    axisOption.majorTicks = parallelAxisOption.majorTicks;
                }
            }

            if (axisOption.majorUnit == null)
            {
                if (parallelAxisOption.majorUnit != null)
                {
                    axisOption.majorUnit = parallelAxisOption.majorUnit;
                }
            }

            if (axisOption.minorTickSize == null)
            {
                if (parallelAxisOption.minorTickSize != null)
                {
                    axisOption.minorTickSize = parallelAxisOption.minorTickSize;
                }
            }

            if (axisOption.minorTicks == null)
            {
                if (parallelAxisOption.minorTicks != null)
                {
                    axisOption.minorTicks = parallelAxisOption.minorTicks;
                }
            }

            if (axisOption.minorUnit == null)
            {
                if (parallelAxisOption.minorUnit != null)
                {
                    axisOption.minorUnit = parallelAxisOption.minorUnit;
                }
            }

            if (axisOption.max == null)
            {
                if (parallelAxisOption.max != null)
                {
                    axisOption.max = parallelAxisOption.max;
                }
            }

            if (axisOption.min == null)
            {
                if (parallelAxisOption.min != null)
                {
                    axisOption.min = parallelAxisOption.min;
                }
            }

            if (axisOption.overlappingLabels == null)
            {
                if (parallelAxisOption.overlappingLabels != null)
                {
                    axisOption.overlappingLabels = parallelAxisOption.overlappingLabels;
                }
            }

            if (axisOption.reversed == null)
            {
                if (parallelAxisOption.reversed != null)
                {
                    axisOption.reversed = parallelAxisOption.reversed;
                }
            }

            // Rules are not a fill-if-null setting. Whenever the parallel option has at least one
            // rule, those rules are added even if the axis already has its own. A null or empty
            // parallel list leaves the axis rules untouched.
            if (parallelAxisOption.rules != null && parallelAxisOption.rules.Count > 0)
            {
                // A null axis list is replaced by an empty one first so unshift has a list to act
                // on. The parallel rules are passed to it as an array through toArray.
                if (axisOption.rules == null)
                {
                    axisOption.rules = new List<IRuleOption>();
                }

                axisOption.rules.unshift(parallelAxisOption.rules.toArray());
            }

            if (axisOption.scale == null)
            {
                if (parallelAxisOption.scale != null)
                {
                    axisOption.scale = parallelAxisOption.scale;
                }
            }

            if (axisOption.percentage == null)
            {
                if (parallelAxisOption.percentage != null)
                {
                    axisOption.percentage = parallelAxisOption.percentage;
                }
            }

            if (axisOption.scrollbarVisible == null)
            {
                if (parallelAxisOption.scrollbarVisible != null)
                {
                    axisOption.scrollbarVisible = parallelAxisOption.scrollbarVisible;
                }
            }

            if (axisOption.title == null)
            {
                if (parallelAxisOption.title != null)
                {
                    axisOption.title = parallelAxisOption.title;
                }
            }

            if (axisOption.useActualMax == null)
            {
                if (parallelAxisOption.useActualMax != null)
                {
                    axisOption.useActualMax = parallelAxisOption.useActualMax;
                }
            }

            if (axisOption.useActualMin == null)
            {
                if (parallelAxisOption.useActualMin != null)
                {
                    axisOption.useActualMin = parallelAxisOption.useActualMin;
                }
            }

            if (axisOption.format == null)
            {
                if (parallelAxisOption.format != null)
                {
                    axisOption.format = parallelAxisOption.format;
                }
            }

            if (axisOption.viewSize == null)
            {
                if (parallelAxisOption.viewSize != null)
                {
                    axisOption.viewSize = parallelAxisOption.viewSize;
                }
            }

            if (axisOption.position == null)
            {
                if (parallelAxisOption.position != null)
                {
                    axisOption.position = parallelAxisOption.position;
                }
            }

            // Style sub-options are merged after the scalar settings, each through the helper that
            // matches its type. hoverStyle and textStyle always receive a new object, even when
            // both inputs are null. The other helpers may return null or one of the existing
            // objects.
            axisOption.hoverStyle = _mergeToInternalTextStyleOption(axisOption.hoverStyle, parallelAxisOption.hoverStyle);
            axisOption.titleStyle = _mergeToInternalLabelStyleOption(axisOption.titleStyle, parallelAxisOption.titleStyle);
            axisOption.minorTickStyle = _mergeToInternalStyleOption(axisOption.minorTickStyle, parallelAxisOption.minorTickStyle);
            axisOption.textStyle = _mergeToInternalTextStyleOption(axisOption.textStyle, parallelAxisOption.textStyle);
            axisOption.style = _mergeToInternalStyleOption(axisOption.style, parallelAxisOption.style);
            axisOption.lineStyle = _mergeToInternalStyleOption(axisOption.lineStyle, parallelAxisOption.lineStyle);
            axisOption.majorTickStyle = _mergeToInternalStyleOption(axisOption.majorTickStyle, parallelAxisOption.majorTickStyle);
            axisOption.labelStyle = _mergeToInternalLabelStyleOption(axisOption.labelStyle, parallelAxisOption.labelStyle);
        }

        /// <summary>
        /// Builds a fresh _TextStyleOption by applying the parallel style b first and the axis
        /// style a second. Neither input is checked for null here, so how a null side is handled
        /// rests with _TextStyleOptionExtension. The returned object is never either input.
        /// </summary>
        private static ITextStyleOption _mergeToInternalTextStyleOption(ITextStyleOption a, ITextStyleOption b)
        {
            var result = new _TextStyleOption();
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(result, b);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(result, a);
            return result;
        }

        /// <summary>
        /// Returns null when both sides are null, and returns the lone non-null object itself when
        /// only one is set, so the axis may share the parallel option's instance. A new
        /// _LabelStyleOption is built only when both exist.
        /// </summary>
        private static ILabelStyleOption _mergeToInternalLabelStyleOption(ILabelStyleOption a, ILabelStyleOption b)
        {
            if (a == null && b == null)
            {
                return null;
            }

            if (a == null)
            {
                return b;
            }

            if (b == null)
            {
                return a;
            }

            var result = new _LabelStyleOption();
            // Uses the same two-pass order as the text-style helper: parallel values first, then
            // the axis values.
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(result, b);
            _TextStyleOptionExtension._mergeToInternalTextStyleOption(result, a);
            // Padding is merged separately with the axis side as the target, so a.padding may be
            // filled in place and then shared by result.
            result.padding = _mergeToInternalPaddingOption(a.padding, b.padding);
            return result;
        }

        /// <summary>
        /// The axis padding a wins edge by edge, and each null edge is taken from b. For example,
        /// if a has left 4 and top null and b has left 8 and top 2, the result is a with left 4 and
        /// top 2. a is modified and returned, not copied.
        /// </summary>
        private static IPaddingOption _mergeToInternalPaddingOption(IPaddingOption a, IPaddingOption b)
        {
            if (a == null && b == null)
            {
                return null;
            }

            if (a == null)
            {
                return b;
            }

            if (b == null)
            {
                return a;
            }

            if (a.left == null)
            {
                if (b.left != null)
                {
                    a.left = b.left;
                }
            }

            if (a.right == null)
            {
                if (b.right != null)
                {
                    a.right = b.right;
                }
            }

            if (a.top == null)
            {
                if (b.top != null)
                {
                    a.top = b.top;
                }
            }

            if (a.bottom == null)
            {
                if (b.bottom != null)
                {
                    a.bottom = b.bottom;
                }
            }

            return a;
        }

        /// <summary>
        /// Follows the padding rule for stroke and fill settings: a is filled in place from b
        /// wherever it is null, then returned. With one side null the other object is returned as
        /// is, and two nulls yield null.
        /// </summary>
        private static IStyleOption _mergeToInternalStyleOption(IStyleOption a, IStyleOption b)
        {
            if (a == null && b == null)
            {
                return null;
            }

            if (a == null)
            {
                return b;
            }

            if (b == null)
            {
                return a;
            }

            if (a.stroke == null)
            {
                if (b.stroke != null)
                {
                    a.stroke = b.stroke;
                }
            }

            if (a.strokeWidth == null)
            {
                if (b.strokeWidth != null)
                {
                    a.strokeWidth = b.strokeWidth;
                }
            }

            if (a.strokeDasharray == null)
            {
                if (b.strokeDasharray != null)
                {
                    a.strokeDasharray = b.strokeDasharray;
                }
            }

            if (a.fill == null)
            {
                if (b.fill != null)
                {
                    a.fill = b.fill;
                }
            }

            if (a.fillOpacity == null)
            {
                if (b.fillOpacity != null)
                {
                    a.fillOpacity = b.fillOpacity;
                }
            }

            if (a.strokeOpacity == null)
            {
                if (b.strokeOpacity != null)
                {
                    a.strokeOpacity = b.strokeOpacity;
                }
            }

            return a;
        }
    }
}
