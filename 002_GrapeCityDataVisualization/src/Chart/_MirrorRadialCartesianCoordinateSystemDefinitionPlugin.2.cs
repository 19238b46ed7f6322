/*
 * Plugin named "mirrorRadialCartesian" that turns a requested type string into a mirror radial
 * cartesian definition. The builder compares the type with
 * MirrorRadialCartesianCoordinateSystemDefinition._type and, on a match, creates a new definition
 * from the layout and alignments; any other type gives null. A single shared instance is exposed
 * as _defaultPlugin.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorRadialCartesianCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder
    {
        public _MirrorRadialCartesianCoordinateSystemDefinitionPlugin()
        {
            name = "mirrorRadialCartesian";
            priority = -118;
            type = "D3";
        }


        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            if (type == MirrorRadialCartesianCoordinateSystemDefinition._type)
            {
                // The fourth constructor argument is always null from this builder.
                return new _MirrorRadialCartesianCoordinateSystemDefinition(
                    layoutDefinition,
                    hAlign,
                    vAlign,
                    null
                );
            }

            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Only these two exact names return this instance; any other name returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ICoordinateSystemDefinitionBuilder" || name == "IPlugin")
                return this;

            return null;
        }

        public static readonly _MirrorRadialCartesianCoordinateSystemDefinitionPlugin _defaultPlugin = new _MirrorRadialCartesianCoordinateSystemDefinitionPlugin();
    }
}
