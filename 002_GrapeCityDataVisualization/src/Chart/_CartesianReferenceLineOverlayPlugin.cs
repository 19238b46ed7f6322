/*
 * Converts chart options into reference line overlay definitions for bar, line, scatter and area
 * plot definitions. A typed reference line option is used as it is. A generic overlay option whose
 * type is "referenceLine" is wrapped in a new reference line option together with its strict mode.
 * Every other case returns null. The plugin's name, type and priority are set once in the
 * constructor and cannot change afterwards.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianReferenceLineOverlayPlugin : IOverlayDefinitionBuilder, IPlugin
    {
        public _CartesianReferenceLineOverlayPlugin()
		{
            this.name = "referenceLine";
            this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            this.priority = 0;
        }

        /// <summary>
        /// A shared instance. Its fields are fixed at construction, so it can be reused wherever a
        /// default reference line builder is needed.
        /// </summary>
        public static readonly _CartesianReferenceLineOverlayPlugin _defaultPlugin = new _CartesianReferenceLineOverlayPlugin();

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Any other plot definition gets null, whatever option is passed.
            if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition)
            )
            {
                // The typed option is checked first, so an option that already implements
                // IReferenceLineOverlayOption is not rebuilt.
                if (option is IReferenceLineOverlayOption)
                {
                    var referenceLineOverlayOption = option as IReferenceLineOverlayOption;

                    return new _ReferenceLineDefinition(plotDefinition, referenceLineOverlayOption);
                }
                else if (option is IOverlayOption)
                {
                    var overlayOption = option as IOverlayOption;
                    if (overlayOption.type == "referenceLine")
                    {
                        // The strict mode is carried over only when the option implements
                        // IOptionStrictMode. Otherwise strictMode is null.
                        var strictMode = ((overlayOption as IOptionStrictMode)?._strictMode);
                        // The raw value from option.option() is wrapped, not the generic overlay
                        // option itself.
                        return new _ReferenceLineDefinition(plotDefinition, new _ReferenceLineOverlayOption(option.option(), strictMode));
                    }
                }
            }

            // Returning null means this builder does not handle the plot and option pair.
            return null;
        }

        private string _name;
        private string _type;
        private double _priority;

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

        public IQueryInterface queryInterface(string name)
        {
            // The plugin answers only to these two names. Any other name yields null.
            if (name == "IPlugin" || name == "IOverlayDefinitionBuilder")
            {
                return this;
            }

            return null;
        }
    }
}
