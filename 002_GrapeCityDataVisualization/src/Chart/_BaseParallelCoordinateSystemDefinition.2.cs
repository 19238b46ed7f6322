/*
 * Builds the axis option that parallel coordinate systems share. It reads this once in the
 * constructor from the plot area option the base class supplies, and hands it out through
 * _getParallelAxisOption. A plot area option that is already a parallel plot area option is used
 * directly; otherwise its raw option is wrapped in a new _ParallelPlotAreaOption. Either way, a
 * non-null axis has its plots list emptied and its type forced to category.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 坐标系的定义
    /// </summary>
    public abstract class _BaseParallelCoordinateSystemDefinition : _BaseCoordinateSystemDefinition,
        IParallelCoordinateSystemDefinition
    {
        private GrapeCity.DataVisualization.Options.IParallelAxisOption _optionField;

        public _BaseParallelCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type,
            GrapeCity.DataVisualization.Options.HAlign? hAlign, GrapeCity.DataVisualization.Options.VAlign? vAlign,
            ICoordinateSystemViewBuilder coordinateSystemViewBuilder)
            : base(layoutDefinition, type, hAlign, vAlign, coordinateSystemViewBuilder)
        {
            // This runs after the base constructor, so _getPlotAreaOption can already be called.
            // The result may be null, and this field is assigned nowhere else.
            _optionField = _initAxisOption(_getPlotAreaOption());
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <param name="plotAreaOtion"></param>
        /// <returns></returns>
        private GrapeCity.DataVisualization.Options.IParallelAxisOption _initAxisOption(
            Options.IPlotAreaOption plotAreaOtion)
        {
            if (plotAreaOtion is GrapeCity.DataVisualization.Options.IParallelPlotAreaOption)
            {
                var parallel = ((plotAreaOtion as GrapeCity.DataVisualization.Options.IParallelPlotAreaOption)
                    .parallel);
                var axis = parallel != null ? parallel.axis : null;
                if (axis != null)
                {
                    if (axis.plots != null)
                    {
                        // Empties the existing plots list in place rather than replacing it, so
                        // the axis starts with no plots attached.
                        axis.plots.setLength(0);
                    }

                    axis.type = Options.AxisType.category;
                }

                return axis;
            }

            // When the option is not typed as a parallel plot area, its raw option is rewrapped.
            // The strict-mode flag is passed along when the source implements IOptionStrictMode,
            // and null is passed otherwise.
            if (plotAreaOtion.option() != null)
            {
                bool? strictMode = plotAreaOtion is IOptionStrictMode
                    ? (plotAreaOtion as IOptionStrictMode)._strictMode
                    : null;
                var plotArea = new Options._ParallelPlotAreaOption(plotAreaOtion.option(), strictMode);

                var parallel = plotArea.parallel;
                var axis = parallel != null ? parallel.axis : null;

                if (axis != null)
                {
                    if (axis.plots != null)
                    {
                        axis.plots.setLength(0);
                    }

                    axis.type = Options.AxisType.category;
                }

                return axis;
            }

            // Returns null when there is neither a typed parallel option nor a raw option to wrap.
            return null;
        }

        public GrapeCity.DataVisualization.Options.IParallelAxisOption _getParallelAxisOption()
        {
            return _optionField;
        }
    }
}
