/*
 * Supplies a grid-line display policy that shows grid lines only while the render context is not
 * rendering labels. The object is its own builder, and it returns itself when queried for the
 * grid-line policy key, so one instance fills every role.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class SjsGridLineDisplayPolicyPlugin : IGridLineDisplayPolicy, IGridLineDisplayPolicyBuilder, IQueryInterface, IPlugin
	{
		public string name
		{
			get
			{
				return this._name;
			}
			private set
			{
				this._name = value;
			}
		}

		public string type
		{
			get
			{
				return this._type;
			}
			private set
			{
				this._type = value;
			}
		}

		public double priority
		{
			get
			{
				return this._priority;
			}
			private set
			{
				this._priority = value;
			}
		}

		public SjsGridLineDisplayPolicyPlugin()
		{
			this.name = "";
			this.type = "";
			this.priority = 0.0;
		}

		public bool _shouldDisplay(AxisPosition axisPosition, IRenderContext context)
		{
			// The axis position is ignored, so the answer depends only on the context's label
			// flag.
			return !context._renderLabel;
		}

		public IGridLineDisplayPolicy _buildGridLineDisplayPolicy()
		{
			return this;
		}

		public IQueryInterface queryInterface(string name)
		{
			if (name == "++GridLineDisplayPolicy")
			{
				return this;
			}
			return null;
		}

		private string _name;

		private string _type;

		private double _priority;
	}
}
