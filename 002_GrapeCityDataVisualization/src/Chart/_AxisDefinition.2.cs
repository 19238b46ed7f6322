/*
 * Holds the option, orientation and plugin collection an axis is built from, and hands out the
 * axis view builder to callers that ask for it by name through queryInterface. Subclasses supply
 * the concrete axis. The properties have private setters or none, so their values are fixed once
 * the constructor has run.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the base class of axis definition.
    /// </summary>
    public abstract class _AxisDefinition : IAxisDefinition
    {
		private readonly IAxisViewBuilder axisViewBuilder;

		/// <summary>
		/// The plugin collection is read from the coordinate system definition instead of being
		/// passed in, so the axis uses the plugin collection of its coordinate system.
		/// </summary>
		public _AxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IAxisOption option, Orientation orientation, IAxisViewBuilder axisViewBuilder)
		{
			_option = option;
			_pluginCollection = coordinateSystemDefinition._pluginCollection;
            _orientation = orientation;
            this.axisViewBuilder = axisViewBuilder;
        }

        private IAxisOption option;
        public IAxisOption _option
        {
            get { return option; }
            private set { option = value; }
        }

        private PluginCollection pluginCollection;
        public PluginCollection _pluginCollection
        {
            get { return pluginCollection; }
            private set { pluginCollection = value; }
        }

        private string coordinateSystemType;
        public string _coordinateSystemType
        {
            get { return coordinateSystemType; }
        }

        private Orientation orientation;
        public Orientation _orientation
        {
            get { return orientation; }
            private set { orientation = value; }
        }

        /// <summary>
        /// Title and label padding both default to the fixed value 5 here.
        /// </summary>
        public double _getDefaultTitlePadding()
        {
            return 5;
        }

        public double _getDefaultLabelPadding()
        {
            return 5;
        }

		/// <summary>
		/// Three names map to the same view builder: "axisView", "axisViewBuilder" and the
		/// interface name. The string comparison is case-sensitive, so any other name, including
		/// one that differs only in case, gets null.
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			if (name == "axisView" || name == "axisViewBuilder" || name == nameof(IAxisViewBuilder))
			{
				return axisViewBuilder;
			}

			return null;
		}
	}
}
