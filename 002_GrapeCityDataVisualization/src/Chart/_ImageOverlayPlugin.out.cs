// Copies kept out of the build, moved unchanged from _ImageOverlayPlugin.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Builds legend item data models for image overlays that are annotation overlay views.
    /// </summary>
    public class _ImageOverlayLegendItemsBuilder :
        IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            // Only annotation overlay views produce legend items; every other view returns null
            // rather than an empty list.
            if (overlayView is IAnnotationOverlayView)
            {
                return this._createLegendItemDataModels(overlayView as IAnnotationOverlayView, legend, overlayLegendDefinition);
            }

            return null;
        }

        private List<ILegendItemDataModel> _createLegendItemDataModels(
            IAnnotationOverlayView annotationOverlayView,
            IItemizedLegendDataModel legend,
            IOverlayLegendDefinition overlayLegendDefinition)
        {
            // At most one item is built, and only when the annotation option has a label. A null
            // label returns null.
            var label = annotationOverlayView._getAnnotationOverlayOption().label;
            if (label != null)
            {
                // Formatting comes from the default built-in string format builders, called with
                // null and the legend definition's plugin collection.
                IStringFormatting stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                return new List<ILegendItemDataModel>()
                {
                    new _OverlayAnnotationLegendItemDataModel(legend, overlayLegendDefinition._legendSymbolViewBuilder, label, stringFormatting, null)
                };
            }

            return null;
        }
    }
}
