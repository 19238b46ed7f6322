/*
 * Plain data holder for the two end points that a line overlay attaches to.
 */
namespace GrapeCity.DataVisualization.Chart {
	///<internalAPI>
	public class LineAttachInfo : ILineAttachInfo {
		public IPoint start { set; get; }
		public IPoint end { set; get; }
	}
}
