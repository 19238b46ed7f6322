/*
 * Builds the string key that places a bar series in a cluster. The key joins the plot's option
 * name, the series' y value definition identifier, and that definition's position in the plot's
 * value encodings. Mirror groups outside the Cartesian axis mode with swapped axes append the
 * mirror dimension key. Series whose detail value definition groups by cluster append the detail's
 * type and value. Only series that agree on every part share a cluster.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultClusterKeyBuilder
        : IClusterKeyBuilder
        , IQueryInterface
    {
        public string _buildClusterKey(IBarCartesianPlotView plotView, ICartesianSeriesData dataSeries, GrapeCity.DataVisualization.Options.AxisMode axisMode)
        {
            var yValueDefinition = dataSeries._getCartesianGroupData()._yValueDefinition();
            // The position keeps apart encodings whose identifiers are equal. For example, plot
            // name "p1", identifier "y" and index 0 give the key "p1-y-0".
            var yValueIndex = plotView._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinitions().indexOf(yValueDefinition);
            var groupData = dataSeries._getCartesianGroupData();
            string clusterKey = plotView._getPlotDefinition()._plotOption.name + "-" + yValueDefinition._getIdentifier() + "-" + yValueIndex.ToString();
            if (groupData is ICartesianMirrorGroupData)
            {
                var mirrorGroup = groupData as ICartesianMirrorGroupData;
                if (axisMode != GrapeCity.DataVisualization.Options.AxisMode.Cartesian)
                {
                    if (plotView._getSwapAxes())
                    {
                        // A null mirror key appends an empty part, which leaves a trailing hyphen.
                        clusterKey = clusterKey + "-" + (mirrorGroup._mirrorDimension()._key() != null ? mirrorGroup._mirrorDimension()._key().toString() : "");
                    }
                }
            }

            if (dataSeries._detailValue() != null && dataSeries._detailValue()._definition()._group == GrapeCity.DataVisualization.Options.Group.Cluster)
            {
                // A null detail likewise adds an empty final part after the type name.
                clusterKey = clusterKey + "-" + Functions.TypeOf(dataSeries._detail()) + "-" + (dataSeries._detail() != null ? dataSeries._detail().toString() : "");
            }
            return clusterKey;
        }



        #region IQueryInterface
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IClusterKeyBuilder")
                return this;
            return null;
        }
        #endregion
    }
}
