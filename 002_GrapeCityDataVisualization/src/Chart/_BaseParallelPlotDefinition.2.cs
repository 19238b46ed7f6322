/*
 * Base definition for parallel plots. It ties a plot to a coordinate system type given by the
 * caller and supplies the parallel-specific pieces the base plot definition asks for: an encodings
 * definition from _ParallelEncodingsDefinitionBuilder, plot data from _ParallelPlotDataBuilder,
 * and a view order comparer. The constructor also resolves the base class's plot config option
 * into a parallel config option. That option is null when the config is neither typed as one nor
 * recognised by the type checker.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 平行坐标图定义
    /// </summary>
    /// <typeparam name="TOwner"></typeparam>
    public abstract class _BaseParallelPlotDefinition<TOwner> : _BasePlotDefinition<TOwner, IParallelEncodingsDefinition>,
        IParallelPlotDefinition
        where TOwner : ILayoutDefinition
    {
        private readonly string _coordinateSystemType;

        private readonly IParallelPlotConfigOption _parallelPlotConfigOption;

        private IComparer<IView> _visualViewOrderComparerField;

        public _BaseParallelPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option,
            string coordianteSystemType, ILegendSymbolViewBuilder legendSymbolViewBuilder, ILegendAdopter legendAdopter)
            : base(layoutDefinition, schema, option, legendSymbolViewBuilder, legendAdopter)
        {
            _coordinateSystemType = coordianteSystemType;
            // The comparer is created with this definition and stored once; its setter is private,
            // so it cannot be replaced from outside.
            _visualViewOrderComparer = _createVisualViewOrderComparer();
            // _plotConfigOption is set by the base constructor, which has already run at this
            // point.
            _parallelPlotConfigOption = _initPlotConfigOption(_plotConfigOption);
        }

        public IComparer<IView> _visualViewOrderComparer
        {
            get => _visualViewOrderComparerField;
            private set => _visualViewOrderComparerField = value;
        }

        public IParallelPlotConfigOption _getParallelPlotConfigOption()
        {
            return _parallelPlotConfigOption;
        }

        /// <summary>
        /// 创建编码
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        protected override IParallelEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            var parallelEncodingDefinitionBuilder = new _ParallelEncodingsDefinitionBuilder();
            // The builder receives this definition along with the encodings option, so it can read
            // the plot's own settings while building.
            return parallelEncodingDefinitionBuilder._buildEncodingsDefinition(this, option);
        }

        protected override IPlotData _createPlotData(IDataSource dataSource)
        {
            var scatterPlotDataBuilder = new _ParallelPlotDataBuilder();
            return scatterPlotDataBuilder._buildPlotData(this, dataSource);
        }

        protected IComparer<IView> _createVisualViewOrderComparer()
        {
            return new _ParallelVisualViewOrderComparer(this);
        }
        
        private IParallelPlotConfigOption _initPlotConfigOption(IPlotConfigOption option)
        {
            if (option is IParallelPlotConfigOption)
            {
                return option as IParallelPlotConfigOption;
            }

            // A raw option is wrapped only when the type checker confirms the parallel config
            // shape. The strict-mode flag is copied when the source implements IOptionStrictMode.
            if (option.option() != null)
            {
                if (_OptionTypeChecker._isOfType(option.option().Value, "IParallelPlotConfigOption"))
                {
                    bool? strictMode = option is IOptionStrictMode ? (option as IOptionStrictMode)._strictMode : null;
                    return new _ParallelPlotConfigOption(option.option(), strictMode);
                }
            }

            // Any other config option yields null, so callers of _getParallelPlotConfigOption must
            // handle a missing config.
            return null;
        }

        public override string _getDataModelType()
        {
            return _Constants.ModelType._PARALLEL_PLOT_DATA;
        }

        public override string _getCoordinateSystemType()
        {
            return _coordinateSystemType;
        }
    }
}
