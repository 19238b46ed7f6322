/*
 * Builds the legend entry for a text annotation overlay. Views that are not annotation views yield
 * an empty list. Otherwise the overlay's label and text colour become a single legend item with
 * the built-in string formatting, an empty label yields an empty list, and a null label yields
 * null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAnnotationOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend,
                                                                   IOverlayLegendDefinition overlayLegendDefinition,
                                                                   IOverlayView overlayView)
        {
            if(overlayView is IAnnotationOverlayView)
            {
                return this._buildLegendItemDataModels(overlayView as IAnnotationOverlayView, legend, overlayLegendDefinition);
            }
            else return new List<ILegendItemDataModel>();
        }

        List<ILegendItemDataModel> _buildLegendItemDataModels(IAnnotationOverlayView view, IItemizedLegendDataModel itemizedLegendDataModel, IOverlayLegendDefinition overlayLegendDefinition)
        {
            // The annotation option is read as a text overlay option to reach its label and text
            // style.
            var option = view._getAnnotationOverlayOption() as ITextOverlayOption;
            var label = option.label;
            if (label != null)
            {
                // Black is used unless the text style supplies a non-empty colour.
                var color = "#000";
                if (option.textStyle != null)
                {
                    if(option.textStyle.color != null)
                    {
                        if(option.textStyle.color != "")
                        {
                            color = option.textStyle.color;
                        }
                    }
                }


                if(label != "")
                {
                    // Formatting comes from the built-in format builders combined with the legend
                    // definition's plugin collection.
                    var textFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, itemizedLegendDataModel._getDefinition()._pluginCollection);
                    // The text colour is passed to the symbol style builder used for this legend
                    // item.
                    var ts = new _TextAnnotationOverlaySymbolStyleBuilder(color);
                    return new List<ILegendItemDataModel>()
                {
                    new _OverlayAnnotationLegendItemDataModel(
                        (IItemizedLegendDataModel)itemizedLegendDataModel,
                        overlayLegendDefinition._legendSymbolViewBuilder,
                        label,
                        textFormatting,
                        ts
                    )
                };
                }
                else return new List<ILegendItemDataModel>();
            }
            else return null;
        }
    }
}
