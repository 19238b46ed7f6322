/*
 * Overlay legend items builder that produces no items. Every call returns a new empty list and
 * ignores the legend data model, the overlay legend definition and the overlay view.
 */
using System.Collections.Generic;
using v3000.DataTypeStructure;
using v3000.collections;
using GrapeCity.DataVisualization.MechSerializer;
using GrapeCity.DataVisualization.JSEngine;
using GrapeCity.Framework.Common;
using GrapeCity.DataVisualization.MechSerializer.serializeSources;
using GrapeCity.DataVisualization.Basic;
using GrapeCity.DataVisualization.Chart.Cartesian.DataModel;
using GrapeCity.DataVisualization.Chart.Cartesian.Models;
using GrapeCity.DataVisualization.Chart.Web.Plugins;
using GrapeCity.DataVisualization.Chart.Overlays;
using GrapeCity.DataVisualization.JSExtension;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Legends;
using GrapeCity.DataVisualization.Chart.lib;
using GrapeCity.DataVisualization.TypeScript.lib;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart.Cartesian.Models.image;
using GrapeCity.DataVisualization.Infrastructure.collections;
using GrapeCity.DataVisualization.Infrastructure.framework;

namespace GrapeCity.DataVisualization.Chart
{
	public class _OverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
	{
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            // Because each call builds a fresh list, callers can add to the result without
            // affecting other calls.
            return new List<ILegendItemDataModel>();
        }
	}
}
