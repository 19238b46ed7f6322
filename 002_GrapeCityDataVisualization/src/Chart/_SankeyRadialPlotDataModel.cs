/*
 * Sankey data model for radial plots, whose node check passes a row when both its source and its
 * target are non-null and not NaN.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialPlotDataModel : _SankeyPlotDataModel
    {
        public _SankeyRadialPlotDataModel(ISankeyPlotDefinition definition, IDataSource dataSource)
          : base(definition, dataSource)
        {

        }

        protected override bool _checkNodes(DataValueType source, DataValueType target)
        {
            // A row with source A and a null target is dropped here, while the Xy model checks
            // only the source.
            if(source == null || target == null)
            {
                return false;
            }
            if(_DataValueTypeUtility._isNaN(source) || _DataValueTypeUtility._isNaN(target))
            {
                return false;
            }
            return true;
        }
    }
}
