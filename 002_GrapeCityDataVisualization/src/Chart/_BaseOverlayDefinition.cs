/*
 * Base for overlay definitions that keeps the option and display value passed at construction and
 * returns them unchanged. Config lookups are not stored here; they are forwarded to the owning
 * plot definition on each call. Subclasses provide the step that builds an overlay view for a
 * given plot view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// _BaseOverlayDefinition
    /// </summary>
    public abstract class _BaseOverlayDefinition<TOption> : _BaseDefinition<IPlotDefinition>,
        IOverlayDefinition, IWithOption<TOption>
        where TOption : class, IOverlayOption
    {
        /// <summary>
        /// Fixed at construction; _getDisplay returns it as is.
        /// </summary>
        private readonly OverlayDisplay _display;
        /// <summary>
        /// _option
        /// </summary>
        /// <inheritdoc/>
        protected readonly TOption _option;
        /// <inheritdoc/>
        public _BaseOverlayDefinition(IPlotDefinition owner, TOption option, OverlayDisplay display)
            : base(owner)
        {
            this._option = option;
            this._display = display;
        }
        /// <inheritdoc/>
        public TOption _getOption()
        {
            return this._option;
        }
        /// <inheritdoc/>
        public IConfigOption _getDvConfigOption()
        {
            // Forwarded to the owning plot definition, so the result follows whatever that owner
            // currently reports.
            return this._owner._getDvConfigOption();
        }
        /// <inheritdoc/>
        public IPlotConfigOption _getPlotConfigOption()
        {
            // Returns the owner's plot config option field directly rather than a copy made here.
            return this._owner._plotConfigOption;
        }
        public IPlotDefinition _getPlotDefinition()
        {
            return this._owner;
        }
        /// <inheritdoc/>
        public IOverlayOption _getOverlayOption()
        {
            // TOption is constrained to IOverlayOption, so this cast cannot fail; it exposes the
            // same object through the non-generic interface.
            return (IOverlayOption)this._option;
        }
        /// <inheritdoc/>
        public OverlayDisplay _getDisplay()
        {
            return this._display;
        }
        /// <summary>
        /// _buildOverlayView
        /// </summary>
        /// <inheritdoc/>
        public abstract IOverlayView _buildOverlayView(IPlotView plotView);
    }
}
