namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Common;
	using GrapeCity.DataVisualization.TypeScript;
	using GrapeCity.DataVisualization.Chart.Models;
	using GrapeCity.DataVisualization.Options;

	using _GrapeCity_Component_Dv_Interface_Common.GrapeCity_Component_Dv_Common;
	using _TypeScript_Interface__Common;
	using _Diagnostics_Interface__Common;
	using _Chart_Renders_Interface;
	using _GrapeCity_Component_Dv_Interface_Chart;

	using dp=GrapeCity.DataVisualization.Chart.TypeScriptSupport;
	using dq=GrapeCity.DataVisualization.Chart.JavaScriptStrings;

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
