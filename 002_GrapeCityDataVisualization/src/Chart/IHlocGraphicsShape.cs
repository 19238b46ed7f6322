/*
 * A styled, clippable shape that exposes the start and end points of its high-low, open and close
 * segments.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IHlocGraphicsShape :
		IGraphicsShape1,
		IWithStyle,
		IWithClipping
	{
		IReadOnlyPoint _getHighLowStart();
		IReadOnlyPoint _getHighLowEnd();
		IReadOnlyPoint _getOpenStart();
		IReadOnlyPoint _getOpenEnd();
		IReadOnlyPoint _getCloseStart();
		IReadOnlyPoint _getCloseEnd();
	}
}
