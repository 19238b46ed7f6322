/*
 * Plugin that creates a reference band overlay definition for bar, line, scatter and area
 * Cartesian plot definitions. For any other plot it returns null. It accepts either a typed
 * reference band option or a generic overlay option whose type is `"CartesianReferenceBand"`.
 * Either way, it builds a definition only when both start and end are present.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianReferenceBandOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        private string _name;

        private string _type;

        private double _priority;

        public _CartesianReferenceBandOverlayPlugin()
        {
            name = "_CartesianReferenceBandOverlayPlugin";
            // The plugin type is shared with the built-in overlay definition builders, so it is
            // registered with them.
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            priority = 0;
        }
        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Returns null unless the plot is one of the four supported kinds.
            if (!_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition))
            {
                if (!_CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition))
                {
                    if (!_CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition))
                    {
                        if (!_CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition))
                        {
                            return null;
                        }
                    }
                }
            }
            // A typed option is used directly, but a band without either start or end yields no
            // definition.
            if (option is IReferenceBandOverlayOption)
            {
                var oOption = option as IReferenceBandOverlayOption;
                if (oOption.start == null)
                {
                    return null;
                }
                if (oOption.end == null)
                {
                    return null;
                }
                return new _ReferenceBandDefinition(plotDefinition, oOption);
            }
            // Generic options are matched by their type string and then rewrapped as a typed
            // option.
            if (option is IOverlayOption)
            {
                var oOption = option as IOverlayOption;
                if (oOption.type == "CartesianReferenceBand")
                {
                    bool? strictMode;
                    // Strict mode is passed on only when the option exposes it. Otherwise it stays
                    // null.
                    if (!(oOption is IOptionStrictMode))
                    {
                        strictMode = default(bool?);
                    }
                    else
                    {
                        strictMode = ((IOptionStrictMode)oOption)._strictMode;
                    }

                    // The wrapper is built from the raw `option()` payload, so start and end are
                    // checked on the wrapped result.
                    _ReferenceBandOverlayOption optOption = new _ReferenceBandOverlayOption(option.option(), strictMode);
                    if (optOption.start != null)
                    {
                        if (optOption.end != null)
                        {
                            return new _ReferenceBandDefinition(plotDefinition, optOption);
                        }
                    }
                }
            }
            return null;
        }
        public string name { get { return this._name; } private set { this._name = value; } }
        public string type { get { return this._type; } private set { this._type = value; } }
        public double priority { get { return this._priority; } private set { this._priority = value; } }
        /// <summary>
        /// Only the `"IReferenceBandOverlayDefinitionBuilder"` and `"IPlugin"` names return this
        /// instance. Any other name returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name != "IReferenceBandOverlayDefinitionBuilder")
            {
                if (name != "IPlugin")
                {
                    return null;
                }
            }
            return this;
        }
        /// <summary>
        /// Shared instance created once for the whole program.
        /// </summary>
        public static readonly _CartesianReferenceBandOverlayPlugin _defaultPlugin = new _CartesianReferenceBandOverlayPlugin();
    }
}
