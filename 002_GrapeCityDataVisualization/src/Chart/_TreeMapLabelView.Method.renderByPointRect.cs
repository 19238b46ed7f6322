/*
 * Draws a treemap label either at the bottom-left of its point's rectangle or centred in a header
 * rectangle. Both paths return early for hidden labels, apply the label's own text style and then
 * any style from a data-label text policy built from the plot's plugins, fit the text, store the
 * fitted rectangle in _rectangle and draw inside a group between beginTransform and
 * restoreTransform.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        public void renderByPointRect(IRender render, IRectangle rect, IStyle pointStyle)
        {
            if (!_isVisible())
            {
                return;
            }

            render.beginTransform();

            var plotDefinition = _owner._getPlotView()._getPlotDefinition();
            var dataLabelTextStylePolicy = _BuildInDataLabelTextStylePolicyBuilderCollection._defaultBuilders()._dataLabelTextStylePolicy(this, plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection);

            _StyleUtility._applyAllStyle(render, _getTextStyle());
            // When no policy is built, only the label's own style applies; otherwise the policy's
            // style, built from the renderer and the point's style, is applied over it.
            if (dataLabelTextStylePolicy != null)
            {
                _StyleUtility._applyAllStyle(render, dataLabelTextStylePolicy._buildTextStyle(render, pointStyle));
            }

            var r = _buildByPointcRect(render, rect);

            if (r != null)
            {
                // Stored so the rectangle and rotated-shape getters reflect where the text was
                // last drawn.
                _rectangle = r.rectangle.clone();

                // The text is clipped to the point rectangle only when it would start above the
                // rectangle's top, which happens when the stacked text height plus 2 exceeds
                // rect.height.
                IClippingRegion clippingRegion = r.rectangle.top < rect.top ?
                              _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height)
                            : null;

                render.drawGroup(StringExtension.empty, clippingRegion, null, (render) =>
                {
                    render.drawMultiLineString(r.text, r.rectangle, TextOverflow.hidden, HAlign.left);
                });
            }

            render.restoreTransform();
        }

        public void renderByHeaderRect(IRender render, IRectangle rect, IStyle pointStyle)
        {
            if (!_isVisible())
            {
                return;
            }

            render.beginTransform();

            var plotDefinition = _owner._getPlotView()._getPlotDefinition();
            var dataLabelTextStylePolicy = _BuildInDataLabelTextStylePolicyBuilderCollection._defaultBuilders()._dataLabelTextStylePolicy(this, plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection);

            _StyleUtility._applyAllStyle(render, _getTextStyle());
            if (dataLabelTextStylePolicy != null)
            {
                _StyleUtility._applyAllStyle(render, dataLabelTextStylePolicy._buildTextStyle(render, pointStyle));
            }

            var r = _buildByRectangle(render, rect);

            if (r != null)
            {
                _rectangle = r.rectangle.clone();

                // Header text is drawn with no clipping region and is centred horizontally, unlike
                // the left-aligned, possibly clipped point text.
                render.drawGroup(StringExtension.empty, null, null, (render) =>
                {
                    render.drawMultiLineString(r.text, r.rectangle, TextOverflow.hidden, HAlign.center);
                });
            }

            render.restoreTransform();
        }
    }
}
