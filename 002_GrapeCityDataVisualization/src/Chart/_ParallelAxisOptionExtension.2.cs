/*
 * Fills gaps in an axis option from a parallel axis option, giving the axis's own values
 * precedence field by field. _mergeFromParallelAxisOption copies each scalar property only where
 * the axis leaves it null, combines the rule lists, and then resolves each style slot through one
 * of three private helpers. mergeStyle and mergePadding fill null fields of their first argument
 * in place and return it, and mergeLabelStyle builds a fresh label style when both sides are set.
 * mergeTextStyle always builds a fresh text style. Because some helpers return or mutate the
 * axis's own style objects, those objects are changed by the call rather than copied.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	public class _ParallelAxisOptionExtension
	{
		/// <summary>
		/// Mutates axisOption and dereferences both arguments directly, so neither may be null.
		/// parallelAxisOption's own fields are not reassigned, but its object values, such as
		/// styles, labels or title, are shared by reference when the axis had none. Example: axis
		/// min null and parallel min 5 gives min 5, while axis max 10 and parallel max 20 keeps max
		/// 10.
		/// </summary>
		public static void _mergeFromParallelAxisOption(IAxisOption axisOption, IParallelAxisOption parallelAxisOption)
		{
			// Every scalar block below follows this pattern: a field the axis already set is kept.
			// A null field takes the parallel value, and if that is also null the field stays
			// null.
			if (axisOption.axisLine == null)
			{
				bool hasValue;
				if (parallelAxisOption.axisLine != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.axisLine = parallelAxisOption.axisLine;
				}
			}
			if (axisOption.dateMode == null)
			{
				bool hasValue;
				if (parallelAxisOption.dateMode != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.dateMode = parallelAxisOption.dateMode;
				}
			}
			if (axisOption.labelTemplate == null)
			{
				bool hasValue;
				if (parallelAxisOption.labelTemplate != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.labelTemplate = parallelAxisOption.labelTemplate;
				}
			}
			if (axisOption.labels == null)
			{
				bool hasValue;
				if (parallelAxisOption.labels != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.labels = parallelAxisOption.labels;
				}
			}
			if (axisOption.logBase == null)
			{
				bool hasValue;
				if (parallelAxisOption.logBase != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.logBase = parallelAxisOption.logBase;
				}
			}
			if (axisOption.majorTickSize == null)
			{
				bool hasValue;
				if (parallelAxisOption.majorTickSize != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.majorTickSize = parallelAxisOption.majorTickSize;
				}
			}
			if (axisOption.majorTicks == null)
			{
				bool hasValue;
				if (parallelAxisOption.majorTicks != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.majorTicks = parallelAxisOption.majorTicks;
				}
			}
			if (axisOption.majorUnit == null)
			{
				bool hasValue;
				if (parallelAxisOption.majorUnit != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.majorUnit = parallelAxisOption.majorUnit;
				}
			}
			if (axisOption.minorTickSize == null)
			{
				bool hasValue;
				if (parallelAxisOption.minorTickSize != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.minorTickSize = parallelAxisOption.minorTickSize;
				}
			}
			if (axisOption.minorTicks == null)
			{
				bool hasValue;
				if (parallelAxisOption.minorTicks != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.minorTicks = parallelAxisOption.minorTicks;
				}
			}
			if (axisOption.minorUnit == null)
			{
				bool hasValue;
				if (parallelAxisOption.minorUnit != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.minorUnit = parallelAxisOption.minorUnit;
				}
			}
			if (axisOption.max == null)
			{
				bool hasValue;
				if (parallelAxisOption.max != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.max = parallelAxisOption.max;
				}
			}
			if (axisOption.min == null)
			{
				bool hasValue;
				if (parallelAxisOption.min != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.min = parallelAxisOption.min;
				}
			}
			if (axisOption.overlappingLabels == null)
			{
				bool hasValue;
				if (parallelAxisOption.overlappingLabels != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.overlappingLabels = parallelAxisOption.overlappingLabels;
				}
			}
			if (axisOption.reversed == null)
			{
				bool hasValue;
				if (parallelAxisOption.reversed != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.reversed = parallelAxisOption.reversed;
				}
			}
			// Rules are combined rather than gap-filled. A null or empty parallel list leaves the
			// axis rules untouched. Otherwise the axis list is created if needed, so that unshift
			// has a list to receive the parallel rules even when the axis had none.
			if (parallelAxisOption.rules != null && parallelAxisOption.rules.Count > 0)
			{
				if (axisOption.rules == null)
				{
					axisOption.rules = new List<IRuleOption>();
				}
				axisOption.rules.unshift(parallelAxisOption.rules.toArray());
			}
			if (axisOption.scale == null)
			{
				bool hasValue;
				if (parallelAxisOption.scale != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.scale = parallelAxisOption.scale;
				}
			}
			if (axisOption.percentage == null)
			{
				bool hasValue;
				if (parallelAxisOption.percentage != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.percentage = parallelAxisOption.percentage;
				}
			}
			if (axisOption.scrollbarVisible == null)
			{
				bool hasValue;
				if (parallelAxisOption.scrollbarVisible != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.scrollbarVisible = parallelAxisOption.scrollbarVisible;
				}
			}
			if (axisOption.title == null)
			{
				bool hasValue;
				if (parallelAxisOption.title != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.title = parallelAxisOption.title;
				}
			}
			if (axisOption.useActualMax == null)
			{
				bool hasValue;
				if (parallelAxisOption.useActualMax != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.useActualMax = parallelAxisOption.useActualMax;
				}
			}
			if (axisOption.useActualMin == null)
			{
				bool hasValue;
				if (parallelAxisOption.useActualMin != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.useActualMin = parallelAxisOption.useActualMin;
				}
			}
			if (axisOption.format == null)
			{
				bool hasValue;
				if (parallelAxisOption.format != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.format = parallelAxisOption.format;
				}
			}
			if (axisOption.viewSize == null)
			{
				bool hasValue;
				if (parallelAxisOption.viewSize != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.viewSize = parallelAxisOption.viewSize;
				}
			}
			if (axisOption.position == null)
			{
				bool hasValue;
				if (parallelAxisOption.position != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					axisOption.position = parallelAxisOption.position;
				}
			}
			// Style slots are resolved last. hoverStyle and textStyle go through mergeTextStyle,
			// so they are always replaced by the new object that helper builds.
			axisOption.hoverStyle = _ParallelAxisOptionExtension.mergeTextStyle(axisOption.hoverStyle, parallelAxisOption.hoverStyle);
			axisOption.labelStyle = _ParallelAxisOptionExtension.mergeLabelStyle(axisOption.labelStyle, parallelAxisOption.labelStyle);
			// lineStyle, majorTickStyle, style and minorTickStyle keep the axis's existing object
			// when it has one, with its null stroke and fill fields filled from the parallel
			// style. When the axis has none, the parallel style instance itself is assigned.
			axisOption.lineStyle = _ParallelAxisOptionExtension.mergeStyle(axisOption.lineStyle, parallelAxisOption.lineStyle);
			axisOption.majorTickStyle = _ParallelAxisOptionExtension.mergeStyle(axisOption.majorTickStyle, parallelAxisOption.majorTickStyle);
			axisOption.style = _ParallelAxisOptionExtension.mergeStyle(axisOption.style, parallelAxisOption.style);
			axisOption.minorTickStyle = _ParallelAxisOptionExtension.mergeStyle(axisOption.minorTickStyle, parallelAxisOption.minorTickStyle);
			axisOption.textStyle = _ParallelAxisOptionExtension.mergeTextStyle(axisOption.textStyle, parallelAxisOption.textStyle);
			// labelStyle and titleStyle end up null only when both sides are null. Otherwise they
			// are either one side's instance or a newly built label style.
			axisOption.titleStyle = _ParallelAxisOptionExtension.mergeLabelStyle(axisOption.titleStyle, parallelAxisOption.titleStyle);
		}

		/// <summary>
		/// Builds a new _TextStyleOption and feeds b into it before a, so a is applied second. It
		/// has no null shortcut of its own and hands both inputs, null or not, to
		/// _mergeToInternalTextStyleOption.
		/// </summary>
		private static ITextStyleOption mergeTextStyle(ITextStyleOption a, ITextStyleOption b)
		{
			_TextStyleOption textStyleOption = new _TextStyleOption(null, null);
			_TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyleOption, b);
			_TextStyleOptionExtension._mergeToInternalTextStyleOption(textStyleOption, a);
			return textStyleOption;
		}

		/// <summary>
		/// Returns null when both are null, and hands back the non-null argument itself, not a
		/// copy, when only one is set.
		/// </summary>
		private static ILabelStyleOption mergeLabelStyle(ILabelStyleOption a, ILabelStyleOption b)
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
			// With both set, a new label style receives b's and then a's text-style fields in that
			// order, matching mergeTextStyle. Its padding comes from mergePadding, which may
			// modify a.padding in place and return that same object.
			_LabelStyleOption labelStyleOption = new _LabelStyleOption(null, null);
			_TextStyleOptionExtension._mergeToInternalTextStyleOption(labelStyleOption, b);
			_TextStyleOptionExtension._mergeToInternalTextStyleOption(labelStyleOption, a);
			labelStyleOption.padding = _ParallelAxisOptionExtension.mergePadding(a.padding, b.padding);
			return labelStyleOption;
		}

		/// <summary>
		/// Uses the same null handling as mergeLabelStyle. With both set, each null side of a takes
		/// b's value and a itself is returned, so the caller's padding object is modified. Example:
		/// a with left 4 and right null, and b with left 8 and right 2, gives left 4 and right 2.
		/// </summary>
		private static IPaddingOption mergePadding(IPaddingOption a, IPaddingOption b)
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
				bool hasValue;
				if (b.left != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.left = b.left;
				}
			}
			if (a.right == null)
			{
				bool hasValue;
				if (b.right != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.right = b.right;
				}
			}
			if (a.top == null)
			{
				bool hasValue;
				if (b.top != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.top = b.top;
				}
			}
			if (a.bottom == null)
			{
				bool hasValue;
				if (b.bottom != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.bottom = b.bottom;
				}
			}
			return a;
		}

		/// <summary>
		/// Works like mergePadding over stroke, strokeWidth, strokeDasharray, fill and the two
		/// opacities. a's set values win, its null ones are filled from b in place, and a is
		/// returned.
		/// </summary>
		private static IStyleOption mergeStyle(IStyleOption a, IStyleOption b)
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
				bool hasValue;
				if (b.stroke != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.stroke = b.stroke;
				}
			}
			if (a.strokeWidth == null)
			{
				bool hasValue;
				if (b.strokeWidth != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.strokeWidth = b.strokeWidth;
				}
			}
			if (a.strokeDasharray == null)
			{
				bool hasValue;
				if (b.strokeDasharray != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.strokeDasharray = b.strokeDasharray;
				}
			}
			if (a.fill == null)
			{
				bool hasValue;
				if (b.fill != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.fill = b.fill;
				}
			}
			if (a.fillOpacity == null)
			{
				bool hasValue;
				if (b.fillOpacity != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.fillOpacity = b.fillOpacity;
				}
			}
			if (a.strokeOpacity == null)
			{
				bool hasValue;
				if (b.strokeOpacity != null)
				{
					hasValue = true;
				}
				else
				{
					hasValue = false;
				}
				if (hasValue)
				{
					a.strokeOpacity = b.strokeOpacity;
				}
			}
			return a;
		}
	}
}
