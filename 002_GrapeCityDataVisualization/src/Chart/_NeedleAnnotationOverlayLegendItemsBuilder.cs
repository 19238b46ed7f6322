/*
 * Turns a needle annotation overlay view into legend entries. For an annotation overlay view, the
 * definition's label decides the result. With a label, it builds one legend item that pairs the
 * label with built-in string formatting and a symbol style from the view's annotation style. A
 * view of any other kind yields an empty list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NeedleAnnotationOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if ((overlayView is IAnnotationOverlayView))
            {
                IAnnotationOverlayView annotationView = overlayView as IAnnotationOverlayView;
                return this.buildAnnotationLegendItems(annotationView._getAnnotationOverlayDefinition(), annotationView, legend, overlayLegendDefinition);
            }

            return new List<ILegendItemDataModel>();
        }

        /// <summary>
        /// A null label yields null rather than an empty list. Callers of
        /// _buildLegendItemDataModels can therefore receive null, an empty list or a one-item list.
        /// </summary>
        private List<ILegendItemDataModel> buildAnnotationLegendItems(IAnnotationOverlayDefinition annotationDefinition, IAnnotationOverlayView annotationView, IItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition)
        {
            _NeedleAnnotationOverlayLegendSymbolStyleBuilder styleBuilder = default(_NeedleAnnotationOverlayLegendSymbolStyleBuilder);
            IStringFormatting formatting = default(IStringFormatting);
            string label = annotationDefinition._getAnnotationOverlayOption().label;
            if ((label != null))
            {
                styleBuilder = new _NeedleAnnotationOverlayLegendSymbolStyleBuilder(annotationView._annotationStyle());
                // Formatting comes from the default built-in formatter collection, given a null
                // first argument and the legend definition's plugin collection.
                formatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                return new List<ILegendItemDataModel>() { new _OverlayAnnotationLegendItemDataModel(legend, overlayLegendDefinition._legendSymbolViewBuilder, label, formatting, styleBuilder) };
            }

            return null;
        }

    }
}
