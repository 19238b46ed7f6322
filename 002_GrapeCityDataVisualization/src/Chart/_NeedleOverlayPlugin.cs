/*
 * Builds needle annotation overlay definitions for bar, line, scatter and area cartesian plots. It
 * accepts either a typed needle option, or a generic overlay option whose type is
 * "annotation:needle", which it rewraps as a needle option. Name, type and priority are set once
 * in the constructor and are read-only from outside. queryInterface exposes the object as a
 * builder or plugin, and a shared default instance is provided.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NeedleOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        private string _name;
        private string _type;
        private double _priority;

        public _NeedleOverlayPlugin()
        {
            name = "Needle";
            // The plugin type comes from the built-in overlay builder collection.
            type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            priority = 5;
        }

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
        {
            // Other plot kinds fall through to null.
            if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
                _CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition)
                )
            {
                if (option is INeedleOverlayOption optionT)
                {
                    // A typed needle option is used directly.
                    return new _NeedleAnnotationOverlayDefinition(plotDefinition, optionT);
                }
                else if (option is IOverlayOption opt)
                {
                    // Exact, case-sensitive match on the type string.
                    if (opt.type == "annotation:needle")
                    {
                        // Remains null when the option does not implement IOptionStrictMode.
                        bool? strictMode = null;
                        if (opt is IOptionStrictMode && opt is IOptionStrictMode strict)
                        {
                            strictMode = strict._strictMode;
                        }
                        // Wraps the raw option() data together with the strict-mode flag.
                        return new _NeedleAnnotationOverlayDefinition(plotDefinition, new _NeedleOverlayOption(option.option(), strictMode));
                    }
                }
            }
            // Null tells the caller that this builder does not handle the plot or option.
            return null;
        }

        public string name
        {
            get { return this._name; }
            private set { this._name = value; }
        }

        public string type
        {
            get { return this._type; }
            private set { this._type = value; }
        }

        public double priority
        {
            get { return this._priority; }
            private set { this._priority = value; }
        }

        public IQueryInterface queryInterface(string name)
        {
            // Exact name match; any other name returns null.
            if (name == "IOverlayDefinitionBuilder" ||
                name == "IPlugin")
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// One shared instance, created when the class is first used.
        /// </summary>
        public static readonly _NeedleOverlayPlugin _defaultPlugin = new _NeedleOverlayPlugin();
    }
}
