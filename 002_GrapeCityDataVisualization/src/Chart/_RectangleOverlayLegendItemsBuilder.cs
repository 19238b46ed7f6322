/*
 * Produces legend entries for a rectangle overlay, with at most one entry, made only when the view
 * is an annotation overlay view and its option has a label. The entry's symbol takes its look from
 * the view's annotation style through RectSymbolStyleBuilder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 构建矩形强调元素的覆盖图形成员数据模型
    /// </summary>
    public class _RectangleOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        /// <summary>
        /// 构建元素覆盖图形成员数据模型
        /// </summary>
        public System.Collections.Generic.List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if (overlayView is IAnnotationOverlayView)
            {
                IAnnotationOverlayView annotationOverlayView = overlayView as IAnnotationOverlayView;
                return _buildLegendItemDataModels(annotationOverlayView._getAnnotationOverlayDefinition(), annotationOverlayView, legend, overlayLegendDefinition);
            }

            // Views that are not annotation overlays get null, not an empty list.
            return null;
        }

        private System.Collections.Generic.List<ILegendItemDataModel> _buildLegendItemDataModels(IAnnotationOverlayDefinition overlayDefinition, IAnnotationOverlayView annotationOverlayView, IItemizedLegendDataModel dataModel, IOverlayLegendDefinition overlayLegendDefinition)
        {
            // No label means no legend entry, and null is returned.
            if (overlayDefinition._getAnnotationOverlayOption().label != null)
            {
                // The symbol style comes from the view's current annotation style, which includes
                // any custom style applied to it.
                ILegendSymbolStyleBuilder legendSymbolStyleBuilder = new RectSymbolStyleBuilder(annotationOverlayView._annotationStyle());
                // Label text is formatted by the built-in default formatters, found through the
                // legend definition's plugin collection.
                IStringFormatting labelFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, dataModel._getDefinition()._pluginCollection);

                var list = new System.Collections.Generic.List<ILegendItemDataModel>();
                list.Add(new _OverlayAnnotationLegendItemDataModel(dataModel, overlayLegendDefinition._legendSymbolViewBuilder, overlayDefinition._getAnnotationOverlayOption().label, labelFormatting, legendSymbolStyleBuilder));
                return list;
            }

            return null;
        }
    }
}
