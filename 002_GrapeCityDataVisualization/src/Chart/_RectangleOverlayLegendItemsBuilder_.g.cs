using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if (overlayView is IAnnotationOverlayView)
            {
                return this._buildAnnotationLegendItems(overlayView as IAnnotationOverlayView, legend, overlayLegendDefinition);
            }

            return null;
        }

        private List<ILegendItemDataModel> _buildAnnotationLegendItems(IAnnotationOverlayView annotationOverlayView, IItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition)
        {
            var labelFormatString = annotationOverlayView._getAnnotationOverlayOption().label;
            if (labelFormatString != null)
            {
                IStringFormatting stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                OverlayItemLegendSymbolStyleBuilder shapeStyle = new OverlayItemLegendSymbolStyleBuilder(annotationOverlayView._annotationStyle());
                return new List<ILegendItemDataModel>() { new _OverlayAnnotationLegendItemDataModel(legend, overlayLegendDefinition._legendSymbolViewBuilder, labelFormatString, stringFormatting, shapeStyle) };
            }

            return null;
        }
    }
}
