/*
 * Declares an ellipse element for the render engine. Its center and radii are read-only here,
 * while fill, stroke, stroke width, dash pattern and stroke scaling are settable. The nullable
 * members among these can be left unset.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IEllipseRenderEngineElement : IRenderEngineElement
	{
		double cx { get; }
		double cy { get; }
		double rx { get; }
		double ry { get; }

		double? fillOpacity { get; set; }
		IColor fill { get; set; }

		double? strokeOpacity { get; set; }
		IColor stroke { get; set; }
		double? strokeWidth { get; set; }
		string strokeDasharray { get; set; }

		bool? scalingStroke { get; set; }
	}
	
}
