/*
 * Turns a sort option or a bare order type into a direction-only sort definition, returning null
 * for OrderType.None.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SimpleSortDefinitionBuilder
    {
        public static readonly _SimpleSortDefinitionBuilder _simpleSortDefinitionBuilder = new _SimpleSortDefinitionBuilder();
        public _SimpleSortDefinition buildSimpleSortDefinition(ISortEncodingOption option)
        {
            // The option must not be null, since its order is read without a check.
            if(option.order == OrderType.None)
            {
                return null;
            }
            // Every order other than Ascending produces a definition with ascending set to false.
            return new _SimpleSortDefinition(option.order == OrderType.Ascending);
        }
        public _SimpleSortDefinition buildSimpleSortDefinitionByOrderType(OrderType orderType) 
        {
            if(orderType == OrderType.None)
            {
                return null;
            }
            return new _SimpleSortDefinition(orderType == OrderType.Ascending);
        }
    }
}
