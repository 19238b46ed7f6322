/*
 * Supplies the point views that a legend lists for hierarchical data. For each plot related to the
 * plot area that is hierarchical, the direct children of its root point view become the legend
 * entries. The builder returns this object only for the hierarchical itemized legend data model.
 * queryInterface exposes the object under two names.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalLegendDataPointsPolicyPlugin : ILegendDataPointsPolicy, IQueryInterface, ILegendDataPointsPolicyBuilder, IPlugin
    {
        private string _name;
        private string _type;
        private double _priority;

        public _HierarchicalLegendDataPointsPolicyPlugin()
        {
            name = "hierarchicalPointViewLayoutPolicy";
            type = _BuildInLegendDataPointsPolicyBuilderCollection._pluginType;
            priority = 0;
        }

        /// <summary>
        /// Any other legend model gets null.
        /// </summary>
        public ILegendDataPointsPolicy _buildDataPointsPolicy(ILegendDataModel legendDataModel)
        {
            if (legendDataModel is _HierarchicalDataPointItemizedLegendDataModel)
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// Children are gathered in plot order, then in child order, and duplicates across plots
        /// are kept. Deeper descendants, plots that are not hierarchical and plots with a null root
        /// add nothing, so a plot area with no such plots yields an empty list.
        /// </summary>
        public List<IPointView> _getPointViews(IPlotAreaView plotArea, ILegendDataModel legendDataModel)
        {
            var pointViews = new List<IPointView>();

            foreach (var plotView in legendDataModel._findRelatedPlotViews(plotArea))
            {
                if (plotView is IHierarchicalPlotView)
                {
                    var rootPointView = (plotView as IHierarchicalPlotView)._getRootPointView();
                    if (rootPointView != null)
                    {
                        foreach (var child in rootPointView._children)
                        {
                            pointViews.push(child);
                        }
                    }
                }
            }

            return pointViews;
        }

        public string name
        {
            get => _name;
            private set => _name = value;
        }

        public string type
        {
            get => _type;
            private set => _type = value;
        }

        public double priority
        {
            get => _priority;
            private set => _priority = value;
        }

        /// <summary>
        /// Answers the names "pointViewLayoutPolicy" and "plugin" with this object; any other name,
        /// such as "plotBuilder", gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "pointViewLayoutPolicy")
            {
                return this;
            }

            if (name == "plugin")
            {
                return this;
            }

            return null;
        }

        /// <summary>
        /// A shared instance whose properties are set only in the constructor.
        /// </summary>
        public static readonly _HierarchicalLegendDataPointsPolicyPlugin _defaultPlugin = new _HierarchicalLegendDataPointsPolicyPlugin();
    }
}
