/*
 * Turns an annotation overlay's label into legend entries. Only views that implement
 * `IAnnotationOverlayView` produce an entry. That entry uses the overlay option's label, the
 * default built-in string formatting for the legend definition's plugins, a style taken from the
 * view's annotation style, and the legend definition's symbol view builder.
 */
using System.Collections.Generic;


using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAnnotationOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if (overlayView is IAnnotationOverlayView)
            {
                IAnnotationOverlayView annotationOverlayView = overlayView as IAnnotationOverlayView;
                return this._createLegendItems(annotationOverlayView._getAnnotationOverlayDefinition(), annotationOverlayView, legend, overlayLegendDefinition);
            }
            // Views that are not annotation overlays contribute an empty list.
            return new List<ILegendItemDataModel>();

        }

        private List<ILegendItemDataModel> _createLegendItems(IAnnotationOverlayDefinition annotationOverlayDefinition, IAnnotationOverlayView annotationOverlayView, IItemizedLegendDataModel legendDataModel, IOverlayLegendDefinition overlayLegendDefinition)
        {
            string label = annotationOverlayDefinition._getAnnotationOverlayOption().label;
            // A null label makes the result null rather than an empty list, so callers must handle
            // both.
            if (label == null)
            {
                return null;
            }
            // An empty label yields an empty list; any other label yields exactly one legend item.
            if (label != "")
            {
                // The formatting is built with a null first argument and the plugin collection of
                // the legend's own definition.
                IStringFormatting stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legendDataModel._getDefinition()._pluginCollection);
                _OverlayAnnotationLegendItemStyle _overlayAnnotationLegendItemStyle = new _OverlayAnnotationLegendItemStyle(annotationOverlayView._annotationStyle());

                return new List<ILegendItemDataModel>()
                {
                    new _OverlayAnnotationLegendItemDataModel(legendDataModel, overlayLegendDefinition._legendSymbolViewBuilder, label, stringFormatting, _overlayAnnotationLegendItemStyle)
                };
            }
            else
            {
                return new List<ILegendItemDataModel>();
            }
        }
    }
}
