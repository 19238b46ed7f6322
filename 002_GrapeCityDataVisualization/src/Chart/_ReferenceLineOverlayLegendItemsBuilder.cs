/*
 * Builds the legend entries for reference lines. `_ReferenceLineOverlayLegendItemsBuilder` adds
 * one item data model for each reference line item view that has a legend. Each model gets a
 * `_ReferenceLineLegendSymbolStyleBuilder` over that line's style. That builder turns the line's
 * stroke into the colour, dash and width of the legend symbol.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Wraps a reference line's style and derives a legend symbol style from it; the `highlighted`
    /// flag and `context` are not used.
    /// </summary>
    internal class _ReferenceLineLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        private readonly IStyle _style;

        public _ReferenceLineLegendSymbolStyleBuilder(IStyle style)
            : base()
        {
            this._style = style;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView symbolView, IRenderContext context, bool highlighted)
        {
            var result = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            // The stroke colour is used for both fill and stroke, so the symbol is drawn in the
            // line's colour.
            if (this._style.stroke != null)
            {
                result.fill   = this._style.stroke;
                result.stroke = this._style.stroke;
            }

            if (this._style.strokeDasharray != null)
            {
                result.strokeDasharray = this._style.strokeDasharray;
            }

            if (this._style.strokeWidth != null)
            {
                result.strokeWidth = (double)
                    this._style.strokeWidth;
            }
            else
            {
                // With no stroke width on the line style, the symbol uses a width of 1.
                result.strokeWidth = 1;
            }

            return result;
        }
    }

    /// <summary>
    /// ReferenceLine图例构造器
    /// </summary>
    public class _ReferenceLineOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        /// <summary>
        /// 构建ReferenceLine图例项
        /// </summary>
        /// <param name="legend">浮动图例数据模型</param>
        /// <param name="overlayLegendDefinition">浮动图例定义</param>
        /// <param name="overlayView">浮动元素视图</param>
        public System.Collections.Generic.List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            // A view that is not an `IReferenceLineCartesianOverlayView` yields an empty list.
            var              list = new System.Collections.Generic.List<ILegendItemDataModel>();
            System.Collections.Generic.List<IReferenceLineCartesianOverlayItemView> array;
            if (overlayView is IReferenceLineCartesianOverlayView)
            {
                array = ((IReferenceLineCartesianOverlayView)
                         overlayView)._itemViews().asArray<IReferenceLineCartesianOverlayItemView>();
                // One string formatting, from the default string format builders with no options,
                // is shared by all items built in this call.
                var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                foreach (var referenceLineCartesianOverlayItemView in array)
                {
                    // Item views whose `_hasLegend()` is false get no legend entry.
                    if (referenceLineCartesianOverlayItemView._hasLegend())
                    {
                        var referenceLine = referenceLineCartesianOverlayItemView;
                        var overlayLegendItemDataModels = list;
                        // Each item gets its own style builder over that line's style. The label
                        // is passed as a lambda, so `_getLegendLabel()` runs when the label is
                        // requested rather than now.
                        var array2                     = new[]
                        {
                            (ILegendItemDataModel)
                            new _ItemizedOverlayLegendItemDataModel(legend, () => referenceLine._getLegendLabel(), overlayLegendDefinition._legendSymbolViewBuilder, stringFormatting, new _ReferenceLineLegendSymbolStyleBuilder(referenceLine._getStyle())),
                        };
                        // Appends the single new item to the result list.
                        overlayLegendItemDataModels.push(array2);
                    }
                }
            }

            return list;
        }
    }
}
