/*
 * Describes a custom label shape by a content string and by label center and shape scale lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IGCESShapeOption : IOption
    {
        string content { get; set; }
        List<double> labelCenter { get; set; }
        List<double> shapeScale { get; set; }
    }
}
