/*
 * Base class for overlay definitions. It keeps the overlay option and display setting passed to
 * the constructor and hands them back unchanged. The owning plot definition answers for the config
 * option and is itself returned as the plot definition. Subclasses supply only the step that
 * builds an overlay view for a plot view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
	///<internalAPI>
	public abstract class _BaseOverlayDefinition<TOption> : _BaseDefinition<IPlotDefinition>, IOverlayDefinition, IDefinition, IWithDvConfigOption, IWithPlotDefinition
		where TOption : IOverlayOption {

		private readonly OverlayDisplay _display;
		protected readonly TOption _option;

		public _BaseOverlayDefinition(IPlotDefinition owner, TOption option, OverlayDisplay display)
			: base(owner) {
			_option = option;
			this._display = display;
		}

		public abstract IOverlayView _buildOverlayView(IPlotView plotView);

		public IOverlayOption _getOverlayOption() {
			return _option;
		}

		public OverlayDisplay _getDisplay() {
			return this._display;
		}

		public IConfigOption _getDvConfigOption() {
			return _owner._getDvConfigOption();
		}

		public IPlotDefinition _getPlotDefinition() {
			return _owner;
		}
	}
}
