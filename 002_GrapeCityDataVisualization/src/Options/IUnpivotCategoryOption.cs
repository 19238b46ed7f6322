/*
 * Declares an unpivot category: a list of source field names and an output field name.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IUnpivotCategoryOption : IOption
    {
        List<string> from { get; set; }

        /// output field name.
        string fieldAs { get; set; }

    }
}
