/*
 * Serves as both the fallback legend data-points policy and a builder that yields itself for
 * single or merged legend models. `_getPointViews` collects the point views of every plot view
 * related to the legend and orders them by data index.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultLegendDataPointsPolicy : ILegendDataPointsPolicy, IQueryInterface, ILegendDataPointsPolicyBuilder
    {
        public static readonly _DefaultLegendDataPointsPolicy _legendDataPointsPolicy = new _DefaultLegendDataPointsPolicy();

        public ILegendDataPointsPolicy _buildDataPointsPolicy(ILegendDataModel legendDataModel) {
            // Other model kinds, such as combined legends, get null so another builder may answer.
            if (legendDataModel is ISingleLegendDataModel || legendDataModel is IMergedLegendDataModel) {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Point views are gathered plot view by plot view, then sorted ascending by data index.
        /// For example, indices 3, 1, 2 come out as 1, 2, 3.
        /// </summary>
        public List<IPointView> _getPointViews(IPlotAreaView plotArea, ILegendDataModel legendDataModel) {
            var pointViews = new List<IPointView>();

            foreach (var plotView in legendDataModel._findRelatedPlotViews(plotArea)) {
                foreach (var pointView in plotView._getPointViews()) {
                    ArrayExtension.push(pointViews, new[] { pointView });
                }
            }
            ArrayExtension.sort(pointViews, (a, b) => {
                return a._getDataIndex() - b._getDataIndex();
            });

            return pointViews;
        }

        /// <summary>
        /// Answers both the builder and the policy names with the same instance.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            if (name == "ILegendDataPointsPolicyBuilder") {
                return this;
            }
            if (name == "ILegendDataPointsPolicy") {
                return this;
            }
            return null;
        }
    }
}
