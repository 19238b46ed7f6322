/*
 * Detail encoding that carries only a sort definition, which the constructor sets once.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DetailEncodingDefinition : IDetailEncodingDefinition
    {
        public _DetailEncodingDefinition(
            ISortDefinition sortDefinition)
        {
            _sortDefinition = sortDefinition;
        }

        public ISortDefinition _sortDefinition { get; private set; }
    }
}
