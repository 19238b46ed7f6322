/*
 * Declares three nullable flags, so each decoration can be on, off or unset.
 */
using System;

namespace GrapeCity.DataVisualization.Options
{
    public interface ITextDecorationOption : IOption
    {
        System.Nullable<bool> overline { get; set; }

        System.Nullable<bool> lineThrough { get; set; }

        System.Nullable<bool> underline { get; set; }

    }
}
