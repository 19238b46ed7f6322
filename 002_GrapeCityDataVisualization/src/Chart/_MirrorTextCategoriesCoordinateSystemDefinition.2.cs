/*
 * Defines the mirror text categories coordinate system by giving the base definition a fixed type
 * string and the shared mirror text categories view builder.
 */
using GrapeCity.DataVisualization.Chart.Cartesian;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorTextCategoriesCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
    {
        /// <summary>
        /// Type string that this definition passes to the base class.
        /// </summary>
        public const string _type = "MirrorTextCategories";

        /// <summary>
        /// Alignments may be null and are passed through unchanged.
        /// </summary>
        public _MirrorTextCategoriesCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, global::GrapeCity.DataVisualization.Options.HAlign? hAlign, global::GrapeCity.DataVisualization.Options.VAlign? vAlign) :
            base(
                layoutDefinition,
                _type,
                hAlign,
                vAlign,
                _MirrorTextCategoriesCoordinateSystemViewBuilder._viewBuilder
            )
        { }
    }
}
