/*
 * Builds layout policies for radial cartesian coordinate system views and registers itself as the
 * plugin named "radial". A policy is produced only when the view implements both the cartesian and
 * the radial cartesian view interfaces and its definition type is one of the two cartesian
 * definition types; any other view gets null. The radius comes from typed plugin arguments, or
 * from raw arguments wrapped into that typed form, and defaults to 0.44.
 */
using GrapeCity.DataVisualization.Chart.Cartesian;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder
    {
        public _RadialCartesianCoordinateSystemLayoutPlugin()
        {
            name = "radial";
            priority = -110;
            type = "EChart";
        }

        public static readonly _RadialCartesianCoordinateSystemLayoutPlugin _defaultPlugin = new _RadialCartesianCoordinateSystemLayoutPlugin();

        public ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption option)
        {
            var type = view._getDefinition()._getType();
            // Both interface checks and the type check must pass; a radial view whose definition
            // has another type still gets null.
            if (view is ICartesianCoordinateSystemView && view is IRadialCartesianCoordinateSystemView && (type == CartesianDefinition._type || type == CartesianDefinitionXYName._type))
            {
                var arg = option?.arguments;

                // Strict mode is read only when the arguments implement IOptionStrictMode;
                // otherwise null is passed to the wrapper.
                bool? strictMode = arg is IOptionStrictMode sm ? sm._strictMode : (bool?)null;

                // Arguments that are already typed are used as they are; otherwise arg?.option()
                // is wrapped, so a null option or null arguments give the wrapper a null source.
                var radialCSLPA = arg is IRadialCartesianCoordinateSystemLayoutPluginArgumentsOption rcsa ? rcsa : new _RadialCartesianCoordinateSystemLayoutPluginArgumentsOption(arg?.option(), strictMode);

                // For example, arguments with no radius set give a policy with radius 0.44.
                return new _EChartRadialCartesianCoordinateSystemViewLayoutPolicy(radialCSLPA.radius ?? 0.44);
            }

            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Matching is by exact string, so only these two names return this instance and every
        /// other name, including differently cased ones, returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ICoordinateSystemViewLayoutPolicyBuilder" || name == "IPlugin")
                return this;

            return null;
        }

    }
}
