/*
 * Builds _MirrorRadialCartesianCoordinateSystemDefinition instances for the
 * coordinate-system-definition builder collection. _buildCoordinateSystemDefinition creates a
 * definition only when the requested type is exactly "MirrorCartesianRadial". queryInterface
 * exposes the object as a builder by name. It has the same name, plugin type and priority as the
 * mirror polygonal plugin, so the two differ only in which type string they accept.
 */
using GrapeCity.DataVisualization.Options;

using ICoordinateSystemDefinition = GrapeCity.DataVisualization.Chart.ICoordinateSystemDefinition;
using IPlotListLayoutDefinition = GrapeCity.DataVisualization.Chart.IPlotListLayoutDefinition;
using ICoordinateSystemDefinitionBuilder = GrapeCity.DataVisualization.Chart.ICoordinateSystemDefinitionBuilder;
using IQueryInterface = GrapeCity.DataVisualization.Chart.IQueryInterface;
using HAlign = GrapeCity.DataVisualization.Options.HAlign;
using VAlign = GrapeCity.DataVisualization.Options.VAlign;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _MirrorRadialCartesianCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// Name "Default", the built-in builder collection's plugin type, and priority 6 make up
        /// the plugin's identity.
        /// </summary>
        public _MirrorRadialCartesianCoordinateSystemDefinitionPlugin()
        {
            this.name = "Default";
            this.type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
            this.priority = 6;
        }

        /// <summary>
        /// Single shared instance, created once when the class is initialized.
        /// </summary>
        public static readonly _MirrorRadialCartesianCoordinateSystemDefinitionPlugin _defaultPlugin = new _MirrorRadialCartesianCoordinateSystemDefinitionPlugin();
        /// <summary>
        /// Any other type string returns null so that another builder can answer; the alignment
        /// values go to the definition unchanged.
        /// </summary>
        public ICoordinateSystemDefinition? _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            if (type == _MirrorRadialCartesianCoordinateSystemDefinition._type)
            {
                return new _MirrorRadialCartesianCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
            }

            return null;
        }
        private string _name = "";
        private string _type = "";
        private double _priority = 0;

        /// <summary>
        /// Private setters keep the constructor's values fixed for callers.
        /// </summary>
        public string name { get => this._name; private set => this._name = value; }
        public string type { get => this._type; private set => this._type = value; }
        public double priority { get => this._priority; private set => this._priority = value; }

        /// <summary>
        /// Answers only the two builder interface names; any other name returns null.
        /// </summary>
        public IQueryInterface? queryInterface(string name) => name == "_Plugin_ICoordinateSystemDefinitionBuilder" || name == "_ICoordinateSystemDefinitionBuilder" ? this : null;
    }

}
