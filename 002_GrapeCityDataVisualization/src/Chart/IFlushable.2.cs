/*
 * Declares an element that can be flushed and that exposes its reference group render element.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IFlushable : IQueryInterface
	{
		IReferenceGroupRenderEngineElement referenceGroupElement{ get; }
		void flush();
	}
}
