/*
 * Stack-grouped single-field detail encoding. It adds no state and passes everything to
 * _SingleDataFieldDetailEncodingDefinition, so only its type and interface mark the stack group
 * that the single-field builder chose.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _StackGroupDetailEncodingDefinition : _SingleDataFieldDetailEncodingDefinition, IStackGroupDetailEncodingDefintion
    {
		public _StackGroupDetailEncodingDefinition(IPlotDefinition plotDefinition, IDataFieldDefinition dataFieldDefinition, Group group, bool excludeNulls, ISortDefinition sortDefinition)
            : base(plotDefinition, dataFieldDefinition, group, excludeNulls, sortDefinition)
        {
        }
    }
}
