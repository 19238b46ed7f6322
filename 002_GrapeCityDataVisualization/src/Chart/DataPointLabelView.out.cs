/*
 * Builds one data label per filtered point of a plot view and lays the labels out. The generic
 * base asks the owner plot for its filtered point views and lets a subclass create a label view
 * for each one. It keeps the non-null labels and hands each back to its point. Layout then runs
 * each kept label's own layout with the same render and context. The default subclass creates a
 * default point label view for every point.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
	public abstract class _BaseDataPointLabelContainerView<TOwnerView, TOption,TDefinition, TDataLabelView>:_BaseDataLabelContainerView<TOwnerView,TOption,TDefinition, TDataLabelView> where TOwnerView:class,IPlotView where TOption:class,IDataLabelOption where TDefinition:class,IDataLabelDefinition,IWithOption<TOption> where TDataLabelView:class,IDataLabelView {
		abstract protected TDataLabelView _createDataPointLabelView(IPointView point);

		public _BaseDataPointLabelContainerView(TOwnerView owner, TDefinition definition):base(owner,definition){
		}
		protected override List<TDataLabelView> _createLabelViews() {
			var dataLabelViews = new List<TDataLabelView>();
			foreach (var point in _owner._filterPointViews()){
				var dataLabelView = _createDataPointLabelView(point);
				if (dataLabelView != null){
					dataLabelViews.push(dataLabelView);
					// Registers the label with its point as well; a null result from the factory
					// skips both the list and this link.
					point._dataLabelView(dataLabelView);
				}
			}
			return dataLabelViews;
		}
		protected override void _layoutContent(IRender render, IRenderContext context){
			foreach (var labelView in _labelViews){
				labelView._layoutLabel(render,context);
			}
		}
	}

	public class _DefaultDataPointLabelContainerView<TOwnerView, TOption, TDefinition>:_BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, _DefaultDataPointLabelView> where TOwnerView:class,IPlotView where TOption : class, IPlotConfigTextOption where TDefinition:class,IDataLabelDefinition, IWithOption<TOption>{
		public _DefaultDataPointLabelContainerView(TOwnerView owner, TDefinition definition):base(owner,definition) {
		}
		protected override _DefaultDataPointLabelView _createDataPointLabelView(IPointView point){
			return new _DefaultDataPointLabelView(this, point);
		}
	}
}
