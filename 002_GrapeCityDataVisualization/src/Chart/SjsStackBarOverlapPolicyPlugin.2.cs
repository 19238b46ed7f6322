/*
 * Computes a string cluster key for a bar series from four parts: the plot name, the value
 * encoding's identifier and index, an optional mirror-dimension key, and the series detail value.
 * Series without a Stack-grouped detail get null. Only the IClusterKeyBuilder name resolves
 * through queryInterface.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class SjsStackBarOverlapPolicyPlugin : IClusterKeyBuilder, IQueryInterface, IPlugin
    {
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public SjsStackBarOverlapPolicyPlugin()
        {
            name = "@grapecity/dataviz-undefined-stacked-bar-overlap-policy-plugin";
            type = "";
            priority = 0;
        }

        public string _buildClusterKey(IBarCartesianPlotView plot, ICartesianSeriesData dataSeries, AxisMode axisMode)
        {
            // Position of the series' y value definition among the plot's value encodings,
            // appended after its identifier.
            var evaluatorIndex = plot._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinitions().indexOf(dataSeries._getCartesianGroupData()._yValueDefinition());

            var catObj = dataSeries._getCartesianGroupData();
            // Example: plot name "p1", identifier "sales" and index 0 give "p1_sales_0".
            string categoryKey = $"{plot._getDefinition()._plotOption.name}_{dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier()}_{evaluatorIndex}";

            if (catObj is ICartesianMirrorGroupData)
            {
                var o = catObj as ICartesianMirrorGroupData;
                var mirrorDim = o._mirrorDimension();

                // The mirror key is appended only when axisMode is not its default and the plot's
                // axes are swapped. A null key is written as "undefined", so the key reads like
                // "p1_sales_0_A" or "p1_sales_0_undefined".
                if (axisMode != default(AxisMode))
                    if (plot._isSwapedAxes())
                        categoryKey = $"{categoryKey}_{(mirrorDim._key() != (DataValueType)null ? mirrorDim._key().toString() : "undefined")}";
            }

            // A key is returned only for series whose detail encoding is grouped as Stack. It ends
            // with Functions.TypeOf of the detail and the detail's text, or "undefined" when the
            // detail is null.
            if (dataSeries._detailValue() != null && dataSeries._detailValue()._definition()._group == Group.Stack)
            {
                return $"{categoryKey}_{Functions.TypeOf(dataSeries._detail())}_{((dataSeries._detail() != (DataValueType)null) ? dataSeries._detail().toString() : "undefined")}";
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "IClusterKeyBuilder":
                    return this;
            }
            return null;
        }
    }
}
