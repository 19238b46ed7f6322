/*
 * Base for trackers: the option is fixed at construction, draw forwards to the overridable
 * _drawTracker, which draws nothing by default, and contains unpacks the point's coordinates for
 * the abstract _contains hit test.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseTracker : ITracker, IWithContains
	{
		private ITrackerOption _option;
		public ITrackerOption option
		{
			get
			{
				return _option;
			}
			private set
			{
				_option = value;
			}
		}
		public _BaseTracker(ITrackerOption option)
		{
			this.option = option;
		}
		public virtual void _drawTracker(IRender render)
		{
		}
		public abstract bool _contains(double x, double y);
		public void draw(IRender render)
		{
			_drawTracker(render);
		}
		public bool contains(IPoint point)
		{
			return _contains(point.x, point.y);
		}
	}
}
