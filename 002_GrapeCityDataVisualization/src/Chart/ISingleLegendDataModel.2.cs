/*
 * Legend data model whose new _definition1111 member, typed ILegendDefinition, hides any inherited
 * member with that name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISingleLegendDataModel : ILegendDataModel, IQueryInterface
    {
        new ILegendDefinition _definition1111 { get; }
    }
}
