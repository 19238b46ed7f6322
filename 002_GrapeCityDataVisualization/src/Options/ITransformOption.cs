/*
 * Declares a transform with a read-only type and a settable list of names.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface ITransformOption : IOption
    {
        TransformType type { get; }

        List<string> names { get; set; }

    }
}
