/*
 * Render engine element for a path. The path, fill type, cap and join are read-only, while fill,
 * stroke, opacities, stroke width, dash pattern and stroke scaling can be reassigned.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathRenderEngineElement : IRenderEngineElement
    {
        IPath path { get; }
        PathFillType fillType { get; }
        LineCap lineCap { get; }
        LineJoin lineJoin { get; }
        /// <summary>
        /// The numeric and boolean style values are nullable, so each can be left without a value
        /// and readers must handle null.
        /// </summary>
        double? fillOpacity { get; set; }
        IColor fill { get; set; }
        double? strokeOpacity { get; set; }
        IColor stroke { get; set; }
        double? strokeWidth { get; set; }
        string strokeDasharray { get; set; }
        bool? scalingStroke { get; set; }
    }
}
