/*
 * Render engine element for a polygon given by x and y lists, with settable fill, stroke, opacity,
 * dash and stroke scaling properties.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonRenderEngineElement : IRenderEngineElement
    {
        List<double> xs { get; }
        List<double> ys { get; }

        // css
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        /// <summary>
        /// The nullable properties here, such as the opacities, stroke width and scalingStroke, can
        /// be left unset.
        /// </summary>
        bool? scalingStroke { get; set; }
    }
}
