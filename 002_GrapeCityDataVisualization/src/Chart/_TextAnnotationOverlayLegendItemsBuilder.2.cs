/*
 * Turns a text annotation overlay into legend entries. An overlay with a non-empty label gets one
 * entry coloured from its text style, an empty label gets an empty list, and a missing label
 * yields null. Views that are not annotation views always get an empty list.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _TextAnnotationOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        private List<ILegendItemDataModel> _buildTextLegendItems(IAnnotationOverlayDefinition definition, IAnnotationOverlayView view, IItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition)
        {
            ITextOverlayOption option = definition._getAnnotationOverlayOption() as ITextOverlayOption;

            var label = option.label;
            if (label != null) {
                // The colour stays an empty string when the text style or its colour is missing or
                // empty.
                var color = "";
                if (option.textStyle != null) {
                    if (option.textStyle.color != null) {
                        if (option.textStyle.color != "") {
                            color = option.textStyle.color;
                        }
                    }
                }

                if (label != "") {
                    var symbolColor = new bv(color);
                    // String formatting comes from the built-in format builders together with the
                    // legend definition's plugin collection.
                    IStringFormatting aStringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                    return new List<ILegendItemDataModel> {
                    new _OverlayAnnotationLegendItemDataModel(legend, overlayLegendDefinition._legendSymbolViewBuilder, label, aStringFormatting, symbolColor)
                };
                }

                return new List<ILegendItemDataModel>();
            }

            return null;
        }

        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if (overlayView is IAnnotationOverlayView) {
                var annotationView = overlayView as IAnnotationOverlayView;
                return this._buildTextLegendItems(annotationView._getAnnotationOverlayDefinition(), annotationView, legend, overlayLegendDefinition);
            }

            return new List<ILegendItemDataModel>();
        }
    }
}
