/*
 * Builds the layout policy for radial and polygonal Cartesian coordinate system views.
 * _buildCoordinateSystemViewLayoutPolicy checks the view's interfaces and definition type, then
 * reads a radius from the plugin option's arguments and creates an
 * _EChartRadialCartesianCoordinateSystemViewLayoutPolicy with it. queryInterface exposes the
 * object as a layout-policy builder by name.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RadialCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder
    {
        /// <summary>
        /// Identity of the plugin: name "Default", type "CartesianRadial", priority 8.
        /// </summary>
        public _RadialCartesianCoordinateSystemLayoutPlugin()
        {
            this.name = "Default";
            this.type = "CartesianRadial";
            this.priority = 8;
        }

        public static readonly _RadialCartesianCoordinateSystemLayoutPlugin _defaultPlugin = new _RadialCartesianCoordinateSystemLayoutPlugin();
        /// <summary>
        /// Returns null unless the view is both Cartesian and radial and its definition type is the
        /// radial or polygonal Cartesian type.
        /// </summary>
        public ICoordinateSystemViewLayoutPolicy? _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, IConfigPluginOption? option)
        {
            var type = view._getCoordinateSystemDefinition()._getType();
            if (view is ICartesianCoordinateSystemView && view is IRadialCartesianCoordinateSystemView && (type == _RadialCartesianCoordinateSystemDefinition._type || type == _PolygonalCartesianCoordinateSystemDefinition._type))
            {
                var v1 = option?.arguments;
                IRadialCartesianCoordinateSystemLayoutPluginArgumentsOption argument;
                // Reads the strict-mode flag only when the arguments implement IOptionStrictMode;
                // otherwise it stays null.
                bool? strictMode = !(v1 is IOptionStrictMode) ? null : ((IOptionStrictMode)v1)._strictMode;
                // Arguments that are already typed are used directly. Anything else, including
                // null arguments, is wrapped in a new arguments option built from its raw option
                // and the strict-mode flag.
                if (v1 is IRadialCartesianCoordinateSystemLayoutPluginArgumentsOption)
                {
                    argument = (IRadialCartesianCoordinateSystemLayoutPluginArgumentsOption)v1;
                }
                else
                {
                    argument = new _RadialCartesianCoordinateSystemLayoutPluginArgumentsOption(v1?.option(), strictMode);
                }

                // The radius defaults to 30 when the arguments leave it unset; for example, an
                // option with no arguments gives a radius of 30.
                return new _EChartRadialCartesianCoordinateSystemViewLayoutPolicy((!argument.radius.HasValue) ? 30 : argument.radius!.Value);
            }

            return null;
        }
        private string _name = "";
        private string _type = "";
        private double _priority = 0;

        /// <summary>
        /// Private setters keep the constructor's values fixed.
        /// </summary>
        public string name { get => this._name; private set => this._name = value; }
        public string type { get => this._type; private set => this._type = value; }
        public double priority { get => this._priority; private set => this._priority = value; }

        /// <summary>
        /// Only the two layout-policy builder names return this object.
        /// </summary>
        public IQueryInterface? queryInterface(string name) => name == "_Plugin_ICoordinateSystemViewLayoutPolicyBuilder" || name == "_ICoordinateSystemViewLayoutPolicyBuilder" ? this : null;
    }

}
