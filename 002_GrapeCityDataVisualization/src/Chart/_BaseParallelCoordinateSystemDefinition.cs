/*
 * Derives the parallel axis option once, at construction, from the plot area option that the base
 * class supplies, and caches it for _getParallelAxisOption. If the plot area option is already a
 * parallel plot area option, its nested parallel.axis is used directly. Otherwise, if the option
 * holds a raw value, that value is wrapped in a new _ParallelPlotAreaOption first. Either way, a
 * found axis has its plots list emptied and its type forced to Y. Null comes back when no axis is
 * configured or there is no raw value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Represents a _ParallelCoordinateSystemDefinition object that stores or calculates specification and information for building parallel coordinate system visual elements such as axe and Plot area.
    /// </summary>
    public abstract class _BaseParallelCoordinateSystemDefinition : _BaseCoordinateSystemDefinition, IParallelCoordinateSystemDefinition
    {
        private readonly IParallelAxisOption _axisOption;

        /// <summary>
        /// Create a _ParallelCoordinateSystemDefinition instance for target holder
        /// </summary>
        /// <param name="layoutDefinition">the target holder instance</param>
        public _BaseParallelCoordinateSystemDefinition(
            IPlotListLayoutDefinition layoutDefinition,
            string type,
            HAlign? hAlign,
            VAlign? vAlign)
            : base(layoutDefinition, type, hAlign, vAlign)
        {
            // The base constructor has already run at this point, so _getPlotAreaOption works on
            // the state that constructor set up.
            _axisOption = this._formatParallelAxisOption(this._getPlotAreaOption());
        }

        private IParallelAxisOption _formatParallelAxisOption(IPlotAreaOption option)
        {
            if (option is IParallelPlotAreaOption)
            {
                IParallelConfigOption parallelConfigOption = (option as IParallelPlotAreaOption).parallel;
                IParallelAxisOption parallelAxisOption = parallelConfigOption == null ? null : parallelConfigOption.axis;

                if (parallelAxisOption != null)
                {
                    if (parallelAxisOption.plots != null)
                    {
                        // The list is emptied in place on the option object itself, not on a copy,
                        // so anything else that holds this option sees an empty plots list too.
                        parallelAxisOption.plots.setLength(0);
                    }

                    // The type is forced to Y no matter what the option specified.
                    parallelAxisOption.type = AxisType.Y;
                }

                return parallelAxisOption;
            }

            if (option.option() != null)
            {

                // The wrapper gets the same strict-mode flag as the source option, or null when
                // the source does not implement IOptionStrictMode.
                var strictMode = option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : (bool?)null;
                var attributes = new _ParallelPlotAreaOption(option.option(), strictMode);

                IParallelConfigOption parallelConfigOption = attributes.parallel;
                IParallelAxisOption parallelAxisOption = parallelConfigOption == null ? null : parallelConfigOption.axis;

                if (parallelAxisOption != null)
                {
                    if (parallelAxisOption.plots != null)
                    {
                        parallelAxisOption.plots.setLength(0);
                    }

                    parallelAxisOption.type = AxisType.Y;
                }

                return parallelAxisOption;
            }

            // Reached only for a non-parallel option with no raw value, so the cached axis option
            // stays null.
            return null;
        }

        /// <summary>
        /// Gets the  _ParallelAxisOption instance
        /// </summary>
        public IParallelAxisOption _getParallelAxisOption()
        {
            return this._axisOption;
        }

    }
}
