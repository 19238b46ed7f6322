/*
 * Plugin that builds an Xy coordinate system definition when the requested type is "Xy" and
 * returns null for any other type. Its priority is fixed at 0, and its name and type come from
 * coordinate system constants. queryInterface answers only to the plugin and
 * coordinate-system-builder interface names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyCoordinateSystemPlugin : ICoordinateSystemDefinitionBuilder
    {
        #region IPlugin Members

        public string name { get; private set; } = _CoordinateSystemConstants._xyCoordinateDefinitionPluginName;
        public string type { get; private set; } = _CoordinateSystemConstants._coordinateSystemDefinitionPluginType;
        public double priority { get; private set; } = 0;

        /// <summary>
        /// Returns itself only for its two interface names; anything else gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name != _CoordinateSystemConstants._iPluginTypeName && name != _CoordinateSystemConstants._iCoordinateSystemBuilderTypeName)
            {
                return null;
            }
            return this;
        }

        #endregion

        /// <summary>
        /// type is compared exactly with _XyCoordinateSystemDefinition._type, so the plugin and the
        /// definition stay keyed to one string. The layout definition and alignments pass through
        /// unchanged.
        /// </summary>
        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            if (type == _XyCoordinateSystemDefinition._type)
            {
                return new _XyCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
            }
            return null;
        }

        /// <summary>
        /// Single shared instance; it has no state that building changes.
        /// </summary>
        public static readonly _XyCoordinateSystemPlugin _defaultPlugin = new _XyCoordinateSystemPlugin();
    }
}
