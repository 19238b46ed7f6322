/*
 * Builds, positions and draws the data labels of a plot's points. Each point makes its own label
 * view from its text option. Layout is delegated to a native layout policy looked up from the
 * owner plot definition's plugin options and plugin collection. Drawing applies the overlap
 * policy, then the layout, then the owner's data label renderer, in that order.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Object = System.Object;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultDataPointLabelContainerView : _BaseDataPointLabelContainerView<IPlotView, IDefaultDataPointLabelDefinition, IDataLabelView>
    {
        public _DefaultDataPointLabelContainerView(IPlotView plotView, IDefaultDataPointLabelDefinition definition) : base(plotView, definition)
        {
        }

        protected override IDataLabelView _createDataPointLabelView(IPointView point)
        {
            // The `as` cast passes null when the point's text option is not a plot config text
            // option.
            return point._createDataLabelView(point._getTextOption() as IPlotConfigTextOption);
        }

        /// <summary>
        /// The policy is looked up again on every call and may be null.
        /// </summary>
        private IPlotDataLabelViewListLayoutPolicy _nativeLayoutPolicy()
        {
            var plotDefinition = _owner._getDefinition();
            var builders = _BuildInNativeDataPointLabelLayoutBuilderCollection._builders();
            var builder = builders._nativeDataLabelLayout(_owner, plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection);
            return builder;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            var policy = _nativeLayoutPolicy();
            // With no matching policy the label views keep their current positions.
            if(policy != null)
            {
                policy._layoutDataLabelViewList(render, _labelViews, context);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // When the context says labels are not rendered, no overlap handling, layout or
            // drawing takes place.
            if(context._renderLabel)
            {
                _getOverlapPolicy()._applyOverlap(this);

                _layoutContent(render, context);

                _owner._getDataLabelsRender()._render(render, _labelViews, context);
            }
        }
    }
}
