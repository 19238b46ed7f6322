// Copies kept out of the build, moved unchanged from _CoordinateSystemViewLayoutPolicyBuilder.cs: the built copies stand in other files.
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart.Definition;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Options;

namespace GrapeCity.DataVisualization.Chart
{
    
    /// <summary>
    /// Layout plugin that maps swing xy cartesian views to the mirrored swing layout policy.
    /// </summary>
    public class _SwingLineCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance; the constructor fills the name, type and priority that IPlugin exposes.
        /// </summary>
        public static readonly _SwingLineCartesianCoordinateSystemLayoutPlugin _defaultPlugin = new _SwingLineCartesianCoordinateSystemLayoutPlugin();

        public _SwingLineCartesianCoordinateSystemLayoutPlugin()
        {
            this.name = "ScatteredLineXyCartesianCoordinateSystem";
            this.type = "cartesianCoordinateSystemLayout";
            this.priority = 0;
        }

        /// <summary>
        /// Returns a policy only when every check passes: the view is cartesian and xy, its layout
        /// type is the swing layout type, and its definition's type is the swing definition type.
        /// In every other case it returns null.
        /// </summary>
        public ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption option)
        {
            if(view is ICartesianCoordinateSystemView)
            {
                if(view is IXyCartesianCoordinateSystemView)
                {
                    var xyCoordinateSystemView = view as IXyCartesianCoordinateSystemView;
                    if(xyCoordinateSystemView._getLayoutType() == _SwingXyCartesianCoordinateSystemConstants._layoutType)
                    {
                        if(xyCoordinateSystemView._getCoordinateSystemDefinition()._getType() == _SwingCoordinateSystemDefinition._type)
                        {
                            var arguments = option == null ? null : option.arguments;

                            // Strict mode comes from the arguments only when they carry one;
                            // otherwise it stays null.
                            var strictMode = !(arguments is IOptionStrictMode) ? null : ((IOptionStrictMode)arguments)._strictMode;

                            // Arguments that already are a layout option are used as they are.
                            // Anything else is wrapped in a new layout option built from their
                            // JSON, or from null when there are no arguments.
                            var coordinateSystemLayoutOption = !(arguments is ICoordinateSystemLayoutOption) ? new _CoordinateSystemLayoutOption(arguments == null ? (JsonElement?)null : arguments.option(), strictMode) : (ICoordinateSystemLayoutOption)arguments;

                            return new _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy(coordinateSystemLayoutOption);
                        }
                    }
                }
            }

            return null;
        }

        #region IPlugin

        public String name { get; private set; }

        public String type { get; private set; }

        public Double priority { get; private set; }

        #endregion

        #region IQueryInterface

        /// <summary>
        /// Answers only for the cartesian coordinate system layout interface, returning itself;
        /// every other name gives null.
        /// </summary>
        public IQueryInterface queryInterface( String name )
        {
            switch(name)
            {
                case GcChartCoreConstants._interface_cartesianCoordinateSystemLayout:
                    {
                        return this;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        #endregion
    }
}
