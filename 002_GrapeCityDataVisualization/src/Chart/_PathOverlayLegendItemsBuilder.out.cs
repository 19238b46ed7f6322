// Copies kept out of the build, moved unchanged from _PathOverlayLegendItemsBuilder.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using static GrapeCity.DataVisualization.TypeScript.Helper;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Builds the legend items an overlay adds. An annotation overlay with a label gives one item,
    /// and every other case gives null.
    /// </summary>
    public class _PathOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if (overlayView is IAnnotationOverlayView)
            {
                return this._buildAnnotationLegendItemDataModels(overlayView as IAnnotationOverlayView, legend, overlayLegendDefinition);
            }
            return null;
        }

        /// <summary>
        /// A null label gives null, not an empty list. Otherwise the single item takes the label
        /// and the legend symbol view builder of the overlay legend definition. It also takes
        /// string formatting from the default built-in builders, using the legend definition's
        /// plugin collection, and a symbol style built from the overlay's annotation style.
        /// </summary>
        private List<ILegendItemDataModel> _buildAnnotationLegendItemDataModels(IAnnotationOverlayView overlayView, IItemizedLegendDataModel legend, IOverlayLegendDefinition itemizedOverlayLegendDefinition)
        {
            string label = overlayView._getAnnotationOverlayOption().label;
            if (label != null)
            {
                IStringFormatting stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                _AnnotationLegendSymbolStyleBuilder legendSymbolStyleBuilder = new _AnnotationLegendSymbolStyleBuilder(overlayView._annotationStyle());
                return new List<ILegendItemDataModel>
                {
                    new _OverlayAnnotationLegendItemDataModel(legend, itemizedOverlayLegendDefinition._legendSymbolViewBuilder, label, stringFormating, legendSymbolStyleBuilder)
                };
            }
            return null;
        }
    }
}
