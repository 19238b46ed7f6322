/*
 * Decides whether two style options are equal by comparing fill, stroke, dash array and stroke
 * width in turn, each through its own comparer, and stops at the first difference. Fill and stroke
 * opacity are not compared, so two options that differ only in opacity count as equal.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleOptionEqualityComparer : IEqualityComparer<IStyleOption>
    {
        public static readonly _StyleOptionEqualityComparer _defaultEqualityComparer = new _StyleOptionEqualityComparer();
        public bool _equalsWith(IStyleOption a, IStyleOption b)
        {
            // Catches the same reference and two nulls, which both count as equal.
            if (a == b)
            {
                return true;
            }
            // Only one side is null here, so the two differ.
            if ((a == null) || (b == null))
            {
                return false;
            }
            if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.fill, b.fill))
            {
                return false;
            }
            if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.stroke, b.stroke))
            {
                return false;
            }
            if (!_StringEqualityComparer._stringEqualityComparer._equalsWith(a.strokeDasharray, b.strokeDasharray))
            {
                return false;
            }
            if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.strokeWidth, b.strokeWidth))
            {
                return false;
            }
            return true;
        }
    }
}
