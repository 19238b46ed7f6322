/*
 * Builds an itemized overlay legend for a plot from the first overlay that carries a legend
 * definition. Plots without such an overlay get null, which lets the builder collection move on to
 * its next candidate.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayColorLegendBuilder : IOverlayLegendDataModelBuilder
    {
        public ILegendDataModel _buildOverlayLegendDataModel(IPlotDefinition plotDefinition)
        {
            var definition = _getLegendDefinition(plotDefinition._overlayDefinitions());
            if (definition != null)
            {
                return new _OverlayItemizedLegendDataModel(definition);
            }
            return null;
        }

        /// <summary>
        /// Collects, in order, the legend definition of each overlay that implements
        /// ILegendOverlayDefinition; other overlays are skipped.
        /// </summary>
        protected IOverlayLegendDefinition _getLegendDefinition(List<IOverlayDefinition> overlayDefinitions)
        {
            var legendDefinitions = new List<IOverlayLegendDefinition>();
            foreach (var item in overlayDefinitions)
            {
                if (item is ILegendOverlayDefinition definition)
                {
                    legendDefinitions.push(definition._overlayLegendDefinition);
                }
            }

            return _getLegendDefinition(legendDefinitions);
        }

        /// <summary>
        /// Picks the first entry, or null when the list is empty, so any later overlay legend
        /// definitions are ignored.
        /// </summary>
        private IOverlayLegendDefinition _getLegendDefinition(List<IOverlayLegendDefinition> a)
        {
            if (a.Count == 0)
            {
                return null;
            }
            else
            {
                return a.get(0);
            }
        }

        /// <summary>
        /// Answers only the "OverlayLegendBuilder" name with itself.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "OverlayLegendBuilder")
            {
                return this;
            }
            return null;
        }
    }
}
