/*
 * A concrete point-label container in which each point view creates its own label from its text
 * option. Layout is handed to a policy taken from the built-in builder collection, using the
 * owner, the plot config plugins and the plugin collection. Drawing lays out again on every draw,
 * applies overlap, and passes the whole label list to the owner's data label renderer.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;
	using GrapeCity.DataVisualization.Options;



	public class _DefaultDataPointLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IDataLabelView>
		where TOwnerView : class, IPlotView
		where TOption : class, IDataLabelOption
		where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
	{

		public _DefaultDataPointLabelContainerView(TOwnerView owner, TDefinition definition)
			: base(owner, definition)
		{
		}
		protected override IDataLabelView _createDataPointLabelView(IPointView point)
		{
			// The "as" cast gives null when the text option is not an IPlotConfigTextOption, and
			// that null is passed on to the point view.
			return point._createDataLabelView(point._getTextOption() as IPlotConfigTextOption);
		}
		private IPlotDataLabelViewListLayoutPolicy _createLayoutPolicy()
		{
			var plotDefinition = this._owner._getPlotDefinition();
			return _BuildInNativeDataPointLabelLayoutBuilderCollection._builders()._nativeDataLabelLayout(this._owner, plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection);
		}
		/// <summary>
		/// A new policy is requested on each call, and no layout happens when the builders return
		/// null.
		/// </summary>
		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			IPlotDataLabelViewListLayoutPolicy layoutPolicy = this._createLayoutPolicy();
			if (layoutPolicy != null) {
				layoutPolicy._layoutDataLabelViewList(render, this._labelViews, context);
			}
		}
		/// <summary>
		/// Replaces the base draw: layout runs again here, and the full list, overlapped labels
		/// included, goes to the owner's renderer instead of being filtered label by label.
		/// </summary>
		protected override void _drawView(IRender render, IRenderContext context)
		{
			if (!context._renderLabel) return;
			this._layoutContent(render, context);
			this._getOverlapPolicy()._applyOverlap(this);
			this._owner._getDataLabelsRender()._render(render, this._labelViews, context);
		}
	}
}
