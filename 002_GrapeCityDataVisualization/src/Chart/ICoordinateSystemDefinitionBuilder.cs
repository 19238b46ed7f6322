/*
 * Builds a coordinate system definition for a given type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICoordinateSystemDefinitionBuilder : IQueryInterface
    {
        /// <summary>
        /// Alignments are passed through as nullable values, so either may be left unset.
        /// </summary>
        ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign);
    }
}
