/*
 * Declares a render API that draws a donut on a render engine from its center, radii and angles.
 * The clipping region and transform are optional.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDrawDonutRenderApi : IRenderApi
	{
		void drawDonut(IRenderEngine renderEngine, double cx, double cy, double radius, double innerRadius, double startAngle,
			double sweepAngle, IRegion clipping = null,
			IMatrix transform = null);
	}
}
