/*
 * Registers the builder of XY parallel coordinate-system definitions as a plugin. The constructor
 * fixes its name, plugin type and priority, and one shared instance is exposed. Building succeeds
 * only for the horizontal and vertical parallel XY type strings.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
	public class _XyParallelCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _XyParallelCoordinateSystemDefinitionPlugin()
		{
			name = "XyParallel";
			type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
			priority = 11.0;
		}

		private string _m_name;

		public string name
		{
			get
			{
				return this._m_name;
			}

			private set
			{
				this._m_name = value;
			}
		}

		private string _m_type;

		public string type
		{
			get
			{
				return this._m_type;
			}

			private set
			{
				this._m_type = value;
			}
		}

		private double _m_priority;

		public double priority
		{
			get
			{
				return this._m_priority;
			}

			private set
			{
				this._m_priority = value;
			}
		}

		public static readonly _XyParallelCoordinateSystemDefinitionPlugin _defaultPlugin = new _XyParallelCoordinateSystemDefinitionPlugin();
		/// <summary>
		/// Both accepted type strings match the constants in _XyParallelCoordinateSystemTypes. Any
		/// other type returns null, and the alignments are passed through unchanged.
		/// </summary>
		public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
		{
			if (type == "HorizontalParallelXy" || type == "VerticalParallelXy")
			{
				return new _XyParallelCoordinateSystemDefinition(layoutDefinition, type, hAlign, vAlign);
			}
			return default;
		}
		/// <summary>
		/// Returns this instance only for "ICoordinateSystemDefinitionBuilder" or "IPlugin".
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			if (name == "ICoordinateSystemDefinitionBuilder" || name == "IPlugin")
			{
				return this;
			}
			return default;
		}
	}
}
