/*
 * Base for encoding definitions: it keeps the plot definition passed at construction in a readonly
 * field and returns it from _getPlotDefinition to satisfy IWithPlotDefinition.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _EncodingDefinition : IEncodingDefinition, IWithPlotDefinition
    {
        /// <summary>
        /// _plotDefinition
        /// </summary>
		protected readonly IPlotDefinition _plotDefinition;

		public _EncodingDefinition(IPlotDefinition plotDefinition)
        {
            _plotDefinition = plotDefinition;
        }

        /// <summary>
        /// _getPlotDefinition
        /// </summary>
		public IPlotDefinition _getPlotDefinition()
        {
            return _plotDefinition;
        }
    }
}
