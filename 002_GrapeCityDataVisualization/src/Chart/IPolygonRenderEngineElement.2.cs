/*
 * Render engine element for a polygon. Its x and y lists are read-only, while fill, stroke,
 * opacities, stroke width, dash pattern and stroke scaling are settable, and the numeric and
 * boolean ones are nullable.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonRenderEngineElement: IRenderEngineElement
    {
        List<double> xs { get; }
        List<double> ys { get; }
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
}
