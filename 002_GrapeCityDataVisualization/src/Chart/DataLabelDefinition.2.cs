/*
 * Holds a plot definition's data-label option and hands it out either shared or as a copy; the
 * copy comes from a clone maker that each subclass supplies and that is created the first time a
 * copy is requested. The default subclass pairs a plot-config text option with its own clone maker
 * and builds a default data-point label container view tied to the plot view and itself. Config
 * options are read through the owning plot definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
	public abstract class _BaseDataLabelDefinition<TOption>:_BaseDefinition<IPlotDefinition>,IDataLabelDefinition,IWithOption<TOption> where TOption:class,IDataLabelOption {
	   

		/// <summary>
		/// Stays null until the first copy is requested, so the subclass factory runs only when a
		/// clone is actually needed.
		/// </summary>
		private ICloneMaker<TOption> _optionCloneMaker;
		readonly protected TOption _option;

		abstract protected ICloneMaker<TOption> _createDataLabelOptionCloneMarker();
		public _BaseDataLabelDefinition(IPlotDefinition owner, TOption option):base(owner) {
			_option = option;
		}
		abstract public IDataLabelContainerView _buildLabelContainerView(IPlotView plotView);


		public TOption _getOption() {
			return _option;
		}

		private ICloneMaker<TOption> _optionCloneMaker_get() {
			if(_optionCloneMaker == null) {
				_optionCloneMaker = _createDataLabelOptionCloneMarker();
			}
			return _optionCloneMaker;
		}


		public IDataLabelOption _getDataLabelOption() {
			return _option;
		}
		/// <summary>
		/// Unlike _getDataLabelOption, which returns the shared instance, this returns a copy, so
		/// changes to the result do not affect this definition.
		/// </summary>
		public IDataLabelOption _cloneOfDataLabelOption() {
			return _optionCloneMaker_get()._cloneOf(_option);
		}

		public IConfigOption _getDvConfigOption(){
			return _owner._getDvConfigOption();
		}
	}
	public class _DefaultDataPointLabelDefinition:_BaseDataLabelDefinition<IPlotConfigTextOption> {
		public _DefaultDataPointLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option):base(plotDefinition,option) {
		}
		protected override ICloneMaker<IPlotConfigTextOption> _createDataLabelOptionCloneMarker() {
			return new _PlotConfigTextOptionCloneMarker();
		}

		public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView) {
			return new _DefaultDataPointLabelContainerView<IPlotView, IPlotConfigTextOption, _DefaultDataPointLabelDefinition>(plotView, this);
		}
	}
}
