/*
 * Makes the container's labels come from point views: _createLabelViews walks the owner's filtered
 * point views and asks the subclass for one label per point. _layoutContent then lays out each
 * label in list order through its own _layoutLabel.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;
	using GrapeCity.DataVisualization.Options;



	public abstract class _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, TDataLabelView> : _BaseDataLabelContainerView<TOwnerView, TOption, TDefinition, TDataLabelView>
		where TOwnerView : class, IPlotView
		where TOption : class, IDataLabelOption
		where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
		where TDataLabelView : class, IDataLabelView
	{
		protected abstract TDataLabelView _createDataPointLabelView(IPointView point);


		public _BaseDataPointLabelContainerView(TOwnerView owner, TDefinition definition)
			: base(owner, definition)
		{
		}
		protected override List<TDataLabelView> _createLabelViews()
		{
			List<TDataLabelView> labelViews = new List<TDataLabelView>();
			foreach (var pointView in this._owner._filterPointViews()) {
				TDataLabelView labelView = this._createDataPointLabelView(pointView);
				// A null label is left out of the list, and that point view is not linked to any
				// label.
				if (labelView != null) {
					labelViews.push(labelView);
					pointView._dataLabelView(labelView);
				}
			}
			return labelViews;
		}
		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			foreach (var labelView in this._labelViews) {
				labelView._layoutLabel(render, context);
			}
		}
	}
}
