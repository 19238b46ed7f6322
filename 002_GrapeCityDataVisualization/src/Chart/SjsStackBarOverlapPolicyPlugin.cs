/*
 * Builds the string key that groups the bar series of a cartesian plot into clusters. The key
 * joins the plot option name, the y-value definition's identifier and that definition's position
 * among the plot's value encodings. In non-category axis mode with swapped axes it also adds the
 * mirror dimension key. A key is returned only when the series' detail value belongs to the
 * AreaRange group, and then the detail's type name and text are appended; every other series gets
 * null.
 */
using GrapeCity.DataVisualization.String;
using System.Diagnostics.CodeAnalysis;
using pd = GrapeCity.DataVisualization.Chart.___PluginObfuscationData;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plugin that builds the cluster keys used to group the bars of stacked series.
    /// </summary>
    public class SjsStackBarOverlapPolicyPlugin : IClusterKeyBuilder, IQueryInterface, IPlugin
    {
        public SjsStackBarOverlapPolicyPlugin()
        {
            name = pd._getSjsClusterKeyBuilderPluginName;
            type = pd._getClusterKeyBuilderType;
            priority = 0;
        }

        public string _buildClusterKey(IBarCartesianPlotView plotView, ICartesianSeriesData dataSeries, AxisMode axisMode)
        {
            // The position from indexOf keeps value encodings that share an identifier apart, for
            // example plot "p", identifier "y" and index 1 give "p_y_1".
            var index = plotView._getCartesianPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinitions().indexOf(dataSeries._getCartesianGroupData()._yValueDefinition());
            string clusterKey = plotView._getPlotDefinition()._plotOption.name + "_" + dataSeries._getCartesianGroupData()._yValueDefinition()._getIdentifier() + "_" + index.ToString();
            var group = dataSeries._getCartesianGroupData();
            var groupData = group as ICartesianMirrorGroupData;
            if (groupData != null)
            {
                if (axisMode != AxisMode.Category)
                {
                    if (plotView._getSwapAxes())
                    {
                        // A null mirror key is written as "___null", so the segment is still
                        // present instead of the call failing.
                        clusterKey += "_" + (groupData._mirrorDimension()._key() != null ? groupData._mirrorDimension()._key().toString() : "___null");
                    }
                }
            }
            // Null-conditional access means a series without a detail value falls through to the
            // null return.
            if(dataSeries._detailValue()?._definition()._group == DataGroup.AreaRange)
                return clusterKey + "_" + Functions.TypeOf(dataSeries._detail()) + "_" + (dataSeries._detail() != null ? dataSeries._detail().toString() : "___null");
           return null;
        }

        public string name{get;private set;}

        public string type{get; private set; }

        public double priority{get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            return name == pd._getClusterKeyBuilderType ? this : null;
        }
    }
}
