/*
 * Plain data holder for a donut segment's geometry and the axis swap and reversal flags an overlay
 * needs to attach to it.
 */
namespace GrapeCity.DataVisualization.Chart {
	///<internalAPI>
	public class DonutAttachInfo {
		public IPoint center { set; get; }
		public double radius { set; get; }
		public double innerRadius { set; get; }
		public double startAngle { set; get; }
		public double sweep { set; get; }
		public bool swapAxes { set; get; }
		public bool xReversed { set; get; }
		public bool yReversed { set; get; }
	}
}
