/*
 * Declares text-drawing render APIs at three levels. The first draws one string at a point. The
 * second draws a list of line metrics results inside a rectangle with horizontal alignment. The
 * third wraps a raw string into a rectangle using a wrap policy, with an overflow mode and
 * optional separators. Each call takes the render engine to draw on, and the clipping region and
 * transform default to null.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDrawSingleLineStringRenderApi : IRenderApi
	{
		void drawSingleLineString(IRenderEngine renderEngine, string s, double x, double y, IRegion clipping = null, IMatrix transform = null);
	}

	public interface IDrawMultiLinesRenderApi : IRenderApi
	{
		void drawMultiLines(IRenderEngine renderEngine, List<ILineStringMetricsResult> lines, IRectangle rectangle,
			HAlign alignment,
			IRegion clipping = null, IMatrix transform = null);
	}

	public interface IDrawMultiLineStringRenderApi : IRenderApi
	{
		void drawMultiLineString(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, string s, IRectangle rectangle,
			TextOverflow overflow,
			HAlign alignment, IRegion clipping = null, IMatrix transform = null, List<string> separators = null);
	}
}
