/*
 * Turns a plot's overlays into a legend. _buildOverlayLegendDataModel collects the legend
 * definition of every overlay that is a legend overlay, keeps the first in overlay order, and
 * wraps it in an _OverlayItemizedLegendDataModel. With no legend overlays the result is null.
 * queryInterface answers to the overlay legend plugin type so the builder collection can pick this
 * builder up.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayColorLegendBuilder :
        IOverlayLegendDataModelBuilder,
        IQueryInterface
    {
        public ILegendDataModel? _buildOverlayLegendDataModel(IPlotDefinition plotDefinition)
        {
            var __overlayLegendDefinition =
                this._getLegendDefinition(plotDefinition._overlayDefinitions());

            if (__overlayLegendDefinition != null)
            {
                return new _OverlayItemizedLegendDataModel(
                    __overlayLegendDefinition);
            }
            return null;
        }

        protected IOverlayLegendDefinition? _getLegendDefinition(
            List<IOverlayDefinition> overlayDefinitions)
        {
            var __overlayLegendDefinitions = new List<IOverlayLegendDefinition>();

            foreach (var __p in overlayDefinitions)
            {
                if (__p is ILegendOverlayDefinition)
                {
                    var __legendOverlayDefinition = __p as ILegendOverlayDefinition;

                    // Each legend overlay must carry a non-null overlay legend definition, since
                    // it is pushed without a check.
                    ArrayExtension.push(
                        __overlayLegendDefinitions,
                        __legendOverlayDefinition!._overlayLegendDefinition!);
                }
            }

            return this._findLegendDefinition(__overlayLegendDefinitions);
        }

        /// <summary>
        /// Only the first definition is used, so later legend overlays are ignored.
        /// </summary>
        private IOverlayLegendDefinition? _findLegendDefinition(
            List<IOverlayLegendDefinition> _overlayLegendDefinitions)
        {
            if (_overlayLegendDefinitions.Count == 0)
            {
                return null;
            }

            return ArrayExtension.get(_overlayLegendDefinitions!, 0);
        }

        public IQueryInterface? queryInterface(string name)
        {
            if (name == _BuildInOverlayLegendDataModelBuilderCollection._pluginType)
            {
                return this;
            }
            return null;
        }
    }
}
