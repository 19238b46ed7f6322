/*
 * Names the rendering API in use through a string.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IRenderApi
    {
        string api { get; }
    }
}
