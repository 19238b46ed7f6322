/*
 * Serves as the shared base for parallel plot definitions, and its constructor does all the setup
 * after the base constructor runs. It stores the coordinate system type string, builds a view
 * order comparer over this definition, and narrows the base plot config option to
 * IParallelPlotConfigOption. The encodings and plot data factory overrides pass this instance to
 * _ParallelEncodingsDefinitionBuilder and _ParallelPlotDataBuilder. The data model type is always
 * "parallel", while the coordinate system type is whatever string the constructor received.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a _ParallelPlotDefinition object that stores or calculates specification and information for building parallel Plot visual elements.
    /// </summary>
    public abstract class _BaseParallelPlotDefinition<TOwner> : _BasePlotDefinition<TOwner, IParallelEncodingsDefinition>, IParallelPlotDefinition
        where TOwner : class, ILayoutDefinition
    {
        private readonly string _parallelPlotType;
        private IComparer<IView> __visualViewOrderComparer;
        /// <summary>
        /// Create a _ParallelPlotDefinition instance for the specified parallel plot option
        /// </summary>
        /// <param name="layoutDefinition">the owner instance</param>
        /// <param name="option">the instance for IParallelPlotOption</param>
        public _BaseParallelPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option, string coordianteSystemType, ILegendSymbolViewBuilder legendSymbolViewBuilder, ILegendAdopter legendAdopter)
            : base(layoutDefinition, schema, option, legendSymbolViewBuilder, legendAdopter)
        {
            _parallelPlotType = coordianteSystemType;
            // The comparer wraps this definition itself, so it is built once and then kept through
            // the private setter.
            this._visualViewOrderComparer = this._createVisualViewOrderComparer();
            // _plotConfigOption must already hold a value set by the base constructor, because the
            // narrowing calls option() on it when it is not already a parallel config.
            this._parallelPlotConfigOption = this._formatParallelPlotConfigOption(this._plotConfigOption);
        }
        /// <summary>
        /// Each call returns a new policy instance, and subclasses may override this to supply
        /// their own.
        /// </summary>
        public virtual ICurveSegmentStylePolicy _getCurveSegmentStylePolicy()
        {
            return new _CurveSegmentStylePolicy();
        }

        public IComparer<IView> _visualViewOrderComparer
        {
            get
            {
                return this.__visualViewOrderComparer;
            }
            private set
            {
                this.__visualViewOrderComparer = value;
            }
        }


        /// <summary>
        /// This reads the unnarrowed base config option, so it still works when the parallel config
        /// narrowing returned null.
        /// </summary>
        public bool _getSwapAxes()
        {
            return _plotConfigOption.swapAxes;
        }

        private IParallelPlotConfigOption _parallelPlotConfigOption;

        /// <summary>
        /// Gets the IParallelPlotConfigOption option instance of this instance
        /// </summary>
        /// <returns>the specific IParallelPlotConfigOption option instance</returns>
        public IParallelPlotConfigOption _getParallelPlotConfigOption()
        {
            return this._parallelPlotConfigOption;
        }

        /// <summary>
        /// Create a _EncodingDefinition instance for the target to initilize this instance
        /// </summary>
        /// <returns>the specific _ParallelEncodingsDefinition instance</returns>
        protected override IParallelEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            return new _ParallelEncodingsDefinitionBuilder()
                ._buildEncodingsDefinition(this, option);
        }

        protected override IPlotData _createPlotData(IDataSource dataSource)
        {
            return new _ParallelPlotDataBuilder<_BaseParallelPlotDefinition<TOwner>>()
              ._buildPlotData(this, dataSource);
        }




        protected IComparer<IView> _createVisualViewOrderComparer()
        {
            return new _ViewOrderComparer(this);
        }

        /// <summary>
        /// There are three outcomes. An option that is already a parallel config is returned as the
        /// same reference. A raw value that is an object is wrapped in a new
        /// _ParallelPlotConfigOption with the source's strict-mode flag, or null when the source
        /// has none. A raw value that is not an object, or no raw value at all, gives null.
        /// </summary>
        private IParallelPlotConfigOption _formatParallelPlotConfigOption(IPlotConfigOption option)
        {
            if (option is IParallelPlotConfigOption)
            {
                return (IParallelPlotConfigOption)option;
            }

            if (option.option() != null)
            {
                if (option.option().Value._isObject())
                {
                    var strictMode = option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : (bool?)null;

                    return new _ParallelPlotConfigOption(option.option(), strictMode);
                }

            }

            return null;
        }

        #region IDefinition 成员


        public override string _getDataModelType()
        {
            return "parallel";
        }

        #endregion

        /// <summary>
        /// This is the string passed to the constructor as coordianteSystemType, unlike the fixed
        /// data model type above.
        /// </summary>
        public override string _getCoordinateSystemType()
        {
            return _parallelPlotType;
        }

    }
}
