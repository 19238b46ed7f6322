/*
 * Defines the mirror polygonal cartesian coordinate system by giving the base definition a fixed
 * type string and the shared mirror polygonal view builder, so views created from this definition
 * are mirror polygonal views.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Cartesian;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Chart;
    public class _MirrorPolygonalCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
    {
        /// <summary>
        /// Type string that this definition passes to the base class.
        /// </summary>
        public const string _type = "MirrorCartesianPolygonal";

        /// <summary>
        /// Alignments may be null and are passed through unchanged.
        /// </summary>
        public _MirrorPolygonalCartesianCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, global::GrapeCity.DataVisualization.Options.HAlign? hAlign, global::GrapeCity.DataVisualization.Options.VAlign? vAlign) :
            base(
                layoutDefinition,
                _type,
                hAlign,
                vAlign,
                _MirrorPolygonalCartesianCoordinateSystemViewBuilder._viewBuilder
            )
        { }
    }
}
