/*
 * Container of data point labels that asks each point to create its own label view. At draw time,
 * and only when the render context asks for labels, it applies the overlap policy, lays the labels
 * out with a built-in policy chosen from the plot's plugins, and passes them to the owner's label
 * renderer.
 */
using GrapeCity.DataVisualization.Chart.Themes;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DefaultDataPointLabelContainerView<TOwnerView,TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView,TOption,TDefinition,IDataLabelView>
		where TOwnerView : class, IPlotView 
		where TOption : class, IDataLabelOption
		where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
	{
		public _DefaultDataPointLabelContainerView(TOwnerView owner, TDefinition definition):base(owner, definition)
		{
		}

		protected override IDataLabelView _createDataPointLabelView(IPointView point)
		{
            // The cast yields null when the point's text option is not an `IPlotConfigTextOption`,
            // and the point factory receives that null.
            return point._createDataLabelView(point._getTextOption() as IPlotConfigTextOption);
        }

		private IPlotDataLabelViewListLayoutPolicy _getPlotDataLabelLayoutPolicy()
		{
			var plotDefinition = _owner._getPlotDefinition();
			// Chooses a built-in layout from the plot's plugin configuration and its registered
			// plugin collection. A null result makes `_layoutContent` skip layout, so the labels
			// keep their earlier positions.
			return _BuildInNativeDataPointLabelLayoutBuilderCollection._builders()
				._nativeDataLabelLayout(_owner, plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection);
		}

        protected override void _layoutContent(IRender render, IRenderContext context)
		{
			var nativeLabelLayoutPolicy = _getPlotDataLabelLayoutPolicy();
			if(nativeLabelLayoutPolicy != null)
			{
				nativeLabelLayoutPolicy._layoutDataLabelViewList(render, _labelViews, context);
            }
		}

        protected override void _drawView(IRender render, IRenderContext context)
		{
			if (context._renderLabel)
			{
				// Overlap handling runs before layout and rendering, and it is skipped when no
				// overlap policy exists.
				_getOverlapPolicy()?._applyOverlap(this);
				_layoutContent(render, context);
				_owner._getDataLabelsRender()?._render(render, _labelViews, context);
			}
		}
	}
}
