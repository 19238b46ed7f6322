/*
 * Supplies the data points that a single or merged legend draws from. _buildDataPointsPolicy hands
 * back this same instance as the policy for those two model kinds. _getPointViews then collects
 * point views from every plot view that the legend model relates to the plot area: hierarchical
 * plots contribute the children of their root point view, and other plots contribute all of their
 * point views. queryInterface exposes the object under its three interface names.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the CompatibleLegendDataPointsPolicyPlugin Class
    /// </summary>
    public class CompatibleLegendDataPointsPolicyPlugin : ILegendDataPointsPolicy, IQueryInterface, ILegendDataPointsPolicyBuilder, IPlugin
    {
        /// <summary>
        /// Gets name
        /// </summary>
        public string name { get; private set; }
        /// <summary> 
        /// Gets type
        /// </summary>
        public string type { get; private set; }
        /// <summary>
        /// Gets priority
        /// </summary>
        public double priority { get; private set; }

        /// <summary>
        /// Initializes a new instance of the CompatibleLegendDataPointsPolicyPlugin class
        /// </summary>
        public CompatibleLegendDataPointsPolicyPlugin()
        {
            this.name = "_legendDataPoints";
            this.priority = 0.0;
        }
     
        /// <summary>
        /// Returns null for any legend model that is neither single nor merged, so no policy is
        /// produced for it.
        /// </summary>
        public ILegendDataPointsPolicy _buildDataPointsPolicy(ILegendDataModel legendDataModel)
        {
            if (legendDataModel is ISingleLegendDataModel || legendDataModel is IMergedLegendDataModel)
            {
                return this;
            }
            return null;
        }

        public List<IPointView> _getPointViews(IPlotAreaView plotArea, ILegendDataModel legendDataModel)
        {
            var array = new List<IPointView>();
            foreach (var v in legendDataModel._findRelatedPlotViews(plotArea))
            {
                // For hierarchical plots only the root's direct children are added; the root
                // itself and deeper levels are not, and a plot without a root adds nothing.
                if (v is IHierarchicalPlotView)
                {
                    var root = (v as IHierarchicalPlotView)._getRootPointView();
                    if (root != null)
                    {

                        foreach (var v1 in root._children)
                        {
                            array.push(v1);
                        }
                    }
                }
                else
                {
                    array.push(v._getPointViews().ToArray());
                }
            }
            return array;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Matching is by exact, case-sensitive name; any other name yields null.
            if (name == "ILegendDataPointsPolicy" || name == "ILegendDataPointsPolicyBuilder" || name == "IPlugin")
            {
                return this;
            }
            return null;
        }

    }
}
