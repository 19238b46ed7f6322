/*
 * Turns an annotation overlay into legend entries. The items builder accepts only annotation
 * overlay views. When the overlay option carries a label, it yields a single legend item that
 * pairs the label with a symbol style builder wrapping the annotation's style. Later, the symbol
 * view builder reads that style builder back from the item's data model and hands it to a
 * rectangle symbol. That symbol's style is produced on demand by copying whichever of stroke,
 * fill, dash pattern and width are set.
 */
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /*class*/ public class _PathOverlayLegendItemsBuilder : GrapeCity.DataVisualization.Chart.IOverlayLegendItemsBuilder
    {
        public _PathOverlayLegendItemsBuilder()
        {
        }
        /// <summary>
        /// Returns null for any overlay view that is not an annotation overlay view, so callers
        /// must treat null as "no legend items" rather than expect an empty list.
        /// </summary>
        public System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.ILegendItemDataModel> _buildLegendItemDataModels(GrapeCity.DataVisualization.Chart._OverlayItemizedLegendDataModel legend, GrapeCity.DataVisualization.Chart.IOverlayLegendDefinition overlayLegendDefinition, GrapeCity.DataVisualization.Chart.IOverlayView overlayView)
        {
            if (((overlayView) is (GrapeCity.DataVisualization.Chart.IAnnotationOverlayView)))
            {
                /*var*/ var annotationOverlayView = ((overlayView) as GrapeCity.DataVisualization.Chart.IAnnotationOverlayView);
                return this._buildAreaLegendItemDataModels(annotationOverlayView._getAnnotationOverlayDefinition(), annotationOverlayView, legend, overlayLegendDefinition);
            }
            return null;
        }
        private System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.ILegendItemDataModel> _buildAreaLegendItemDataModels(GrapeCity.DataVisualization.Chart.IAnnotationOverlayDefinition annotationOverlayDefinition, GrapeCity.DataVisualization.Chart.IAnnotationOverlayView annotationOverlayView, GrapeCity.DataVisualization.Chart.IItemizedLegendDataModel legendItemizedModel, GrapeCity.DataVisualization.Chart.IOverlayLegendDefinition overlayLegendDefinition)
        {
            {
                /*var*/
                var label = annotationOverlayDefinition._getAnnotationOverlayOption().label;
                // An unset label yields null rather than an empty list, so an annotation without a
                // label contributes no legend entry.
                if (label != null)
                {
                    var style = new _PathAnnotationLegendSymbolStyleBuilder(annotationOverlayView._annotationStyle());
                    // Formatting comes from the default built-in format builders, given the plugin
                    // collection of the legend's own definition and a null first argument.
                    var stringFormatting = GrapeCity.DataVisualization.Chart._BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, (legendItemizedModel._getDefinition()._pluginCollection));
                    return new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.ILegendItemDataModel>() {
                        ((GrapeCity.DataVisualization.Chart.ILegendItemDataModel)(new GrapeCity.DataVisualization.Chart._OverlayAnnotationLegendItemDataModel(legendItemizedModel, overlayLegendDefinition._legendSymbolViewBuilder, label, stringFormatting, style)))
                    };
                }
                return null;
            }
        }
    }
}
internal /*class*/ class _PathAnnotationLegendSymbolStyleBuilder : GrapeCity.DataVisualization.Chart.ILegendSymbolStyleBuilder
{
    /// <summary>
    /// The annotation's style reference captured at construction; each call to
    /// _buildLegendSymbolStyle reads its properties again.
    /// </summary>
    private readonly GrapeCity.DataVisualization.Chart.IStyle _style;
    public _PathAnnotationLegendSymbolStyleBuilder(GrapeCity.DataVisualization.Chart.IStyle style)
    {
        this._style = style;
    }
    public GrapeCity.DataVisualization.Chart.IStyle _buildLegendSymbolStyle(GrapeCity.DataVisualization.Chart.ILegendSymbolView legendSymbolView, GrapeCity.DataVisualization.Chart.IRenderContext renderContext, bool selected)
    {
        {
            /*var*/
            var style2 = GrapeCity.DataVisualization.Chart._StyleUtility._buildStyle(null, null, null, null, null, null, null);
            if (this._style.stroke != null)
                style2.stroke = this._style.stroke;
            if (this._style.fill != null)
                style2.fill = this._style.fill;
            if (this._style.strokeDasharray != null)
                style2.strokeDasharray = this._style.strokeDasharray;
            // Width is the one property with a fallback: a null strokeWidth becomes 1.0, so the
            // symbol always gets a concrete width.
            if (this._style.strokeWidth != null)
                style2.strokeWidth = this._style.strokeWidth.Value;
            else
                style2.strokeWidth = 1.0;
            return style2;
        }
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
internal /*class*/ class _PathAnnotationLegendSymbolViewBuilder : GrapeCity.DataVisualization.Chart.ILegendSymbolViewBuilder
{
    public _PathAnnotationLegendSymbolViewBuilder()
    {
        // The comparer is set to null here and its setter is private, so nothing in this class
        // ever gives it another value.
        this._plotConfigOptionUsageEqualityComparer = null;
    }
    private GrapeCity.DataVisualization.Chart.IEqualityComparer<GrapeCity.DataVisualization.Options.IPlotConfigOption> __plotConfigOptionUsageEqualityComparer;
    public GrapeCity.DataVisualization.Chart.IEqualityComparer<GrapeCity.DataVisualization.Options.IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
    {
        get
        {
            return this.__plotConfigOptionUsageEqualityComparer;
        }
        private set
        {
            this.__plotConfigOptionUsageEqualityComparer = value;
        }
    }
    public GrapeCity.DataVisualization.Chart.ILegendSymbolView _buildLegendSymbolView(GrapeCity.DataVisualization.Chart.ILegendItemView legnedItemView, GrapeCity.DataVisualization.Chart.IPlotDefinition plotDefinition)
    {
        // Only an item whose data model is an overlay legend item can supply a style builder; any
        // other item gets null, meaning no symbol view is built.
        if (((legnedItemView._data) is (GrapeCity.DataVisualization.Chart.IOverlayLegendItemDataModel)))
        {
            /*var*/
            var styleBuilder = ((GrapeCity.DataVisualization.Chart.IOverlayLegendItemDataModel)(((legnedItemView._data) as GrapeCity.DataVisualization.Chart.IOverlayLegendItemDataModel)))._getLegendSymbolStyleBuilder();
            return new GrapeCity.DataVisualization.Chart._OverlayRectSymbol(legnedItemView, styleBuilder);
        }
        return null;
    }
}
