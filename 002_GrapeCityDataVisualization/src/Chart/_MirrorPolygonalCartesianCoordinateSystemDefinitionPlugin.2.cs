/*
 * Plugin named "mirrorPolygonalCartesian" that turns a requested type string into a mirror
 * polygonal cartesian definition. The builder compares the type with
 * MirrorPolygonalCartesianCoordinateSystemDefinition._type and, on a match, creates a new
 * definition with the given layout and alignments; any other type gives null. A single shared
 * instance is exposed as _defaultPlugin.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorPolygonalCartesianCoordinateSystemDefinitionPlugin : ICoordinateSystemDefinitionBuilder
    {
        public _MirrorPolygonalCartesianCoordinateSystemDefinitionPlugin()
        {
            name = "mirrorPolygonalCartesian";
            priority = -120;
            type = "D3";
        }


        /// <summary>
        /// Each matching call builds a fresh definition, so callers never share one through this
        /// method.
        /// </summary>
        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
        {
            if (type == MirrorPolygonalCartesianCoordinateSystemDefinition._type)
            {
                return new _MirrorPolygonalCartesianCoordinateSystemDefinition(
                    layoutDefinition,
                    hAlign,
                    vAlign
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

        public static readonly _MirrorPolygonalCartesianCoordinateSystemDefinitionPlugin _defaultPlugin = new _MirrorPolygonalCartesianCoordinateSystemDefinitionPlugin();
    }
}
