/*
 * Describes one chart axis for a coordinate system. It keeps the axis option and orientation given
 * at construction and exposes the plugin collection of the coordinate system definition. It
 * supplies fixed default title and label paddings and hands out the axis view builder through
 * queryInterface. Every stored value here is set once in the constructor, and subclasses add the
 * axis-specific behaviour.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _AxisDefinition: IAxisDefinition
    {
        private readonly IAxisViewBuilder _axisViewBuilder;
        private GrapeCity.DataVisualization.Options.IAxisOption _optionField;

        private PluginCollection _pluginCollectionField;
        private string _coordinateSystemTypeField;
        private Orientation _orientationField;

        public _AxisDefinition(
            ICoordinateSystemDefinition coordinateSystemDefinition,
            Options.IAxisOption option,
            Orientation orientation,
            IAxisViewBuilder axisViewBuilder)
        {
            _option = option;
            _orientation = orientation;

            // The plugin collection is read from the coordinate system definition rather than
            // passed in, so this axis exposes whatever collection that definition holds at
            // construction time.
            _pluginCollection = coordinateSystemDefinition._pluginCollection;
            this._axisViewBuilder = axisViewBuilder;
        }

        public GrapeCity.DataVisualization.Options.IAxisOption _option
        {
            get
            {
                return this._optionField;
            }
            private set
            {
                this._optionField = value;
            }
        }

        public PluginCollection _pluginCollection
        {
            get
            {
                return this._pluginCollectionField;
            }
            private set
            {
                this._pluginCollectionField = value;
            }
        }

        public string _coordinateSystemType
        {
            get
            {
                return this._coordinateSystemTypeField;
            }
        }

        public Orientation _orientation
        {
            get
            {
                return this._orientationField;
            }
            private set
            {
                this._orientationField = value;
            }
        }

        /// <summary>
        /// Both default paddings are a fixed 24, whatever the option or orientation.
        /// </summary>
        public double _getDefaultTitlePadding()
        {
            return 24;
        }

        public double _getDefaultLabelPadding()
        {
            return 24;
        }

        /// <summary>
        /// Only the exact, case-sensitive name "axisView" returns the builder; any other name,
        /// including null, returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if(name == "axisView")
            {
                return this._axisViewBuilder;
            }

            return null;
        }

    }
}
