/*
 * Builds the shared setup for parallel-coordinate plots from the plot options. The constructor
 * first collects value and detail encoding definitions from the base class's encodings definition,
 * or uses empty arrays when the options carry no encodings. It then creates a comparer for
 * ordering visual views and converts the generic plot config into a parallel-specific config. The
 * plot reports itself available only when at least one value encoding exists, and it always
 * declares a tabular data model.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseParallelPlotDefinition<TLayoutDefinition, TParallelEncodingsDefinition> : _BasePlotDefinition<TLayoutDefinition, TParallelEncodingsDefinition>, IParallelPlotDefinition where TLayoutDefinition : class, ILayoutDefinition where TParallelEncodingsDefinition : class, IParallelEncodingsDefinition
    {
        /// <summary>
        /// Holds one entry per value encoding, and is never null after construction; the arrays
        /// returned by the getters are the stored arrays themselves.
        /// </summary>
        IValueEncodingDefinition[] _valueDefinitions;
        /// <summary>
        /// Keeps only the detail encodings that bind a single data field; detail encodings of other
        /// kinds are dropped when this array is built.
        /// </summary>
        ISingleDataFieldDetailEncodingDefinition[] _detailDefinitions;
        readonly string _coordinateSystemType;
        /// <summary>
        /// Stays null when the plot config is neither a parallel config nor an option that
        /// identifies itself as "parallel".
        /// </summary>
        readonly IParallelPlotConfigOption _parallelPlotConfigOption;
        IComparer<IView> _visualViewOrderComparerValue;
        /// <summary>
        /// With no value encodings there is nothing to draw on the parallel axes, so an empty or
        /// null array makes the plot unavailable.
        /// </summary>
        public override bool _isAvailable()
        {
            if (_valueDefinitions != null)
            {
                return _valueDefinitions.Length > 0;
            }
            return false;
        }
        public _BaseParallelPlotDefinition(TLayoutDefinition layoutDefinition, IDataSchema schema, IPlotOption option, string coordianteSystemType, IPlotViewBuilder plotViewBuilder, IPlotDataBuilder plotDataBuilder, IEncodingsDefinitionBuilder<TParallelEncodingsDefinition> encodingsDefinitionBuilder, ILegendSymbolViewBuilder legendSymbolViewBuilder, ILegendAdopter legendAdopter) : base(layoutDefinition, schema, option, plotViewBuilder, plotDataBuilder, encodingsDefinitionBuilder, legendSymbolViewBuilder, legendAdopter)
        {
            this._coordinateSystemType = coordianteSystemType;
            // Encodings are built before the comparer and the parallel config are set, so
            // _buildEncodings must not rely on either of them.
            if (option.encodings != null)
            {
                _buildEncodings();
            }
            else
            {
                // Empty arrays rather than null let callers iterate without null checks and make
                // _isAvailable return false.
                _valueDefinitions = new IValueEncodingDefinition[0];
                this._detailDefinitions = new ISingleDataFieldDetailEncodingDefinition[0];
            }
            // The comparer receives this instance, so it can read the definitions that were built
            // just above.
            _visualViewOrderComparer = _createVisualViewOrderComparer();
            this._parallelPlotConfigOption = this._toParallelPlotConfigOption(_plotConfigOption);
        }
        public IComparer<IView> _visualViewOrderComparer
        {
            get
            {
                return this._visualViewOrderComparerValue;
            }
            private set
            {
                this._visualViewOrderComparerValue = value;
            }
        }
        public IValueEncodingDefinition[] _getValueDefinitions()
        {
            return _valueDefinitions;
        }
        public ISingleDataFieldDetailEncodingDefinition[] _getDetailDefinitions()
        {
            return this._detailDefinitions;
        }
        /// <summary>
        /// Returns null when the category encoding is missing or is not a parallel category
        /// encoding.
        /// </summary>
        public IParallelCategoryEncodingDefinition _getCategoryEncodingDefinition()
        {
            var categoryEncodingDefinition = _encodingsDefinition._getCategoryEncodingDefinition();
            if (categoryEncodingDefinition is IParallelCategoryEncodingDefinition)
            {
                return (IParallelCategoryEncodingDefinition)categoryEncodingDefinition;
            }
            return null;
        }
        public IParallelPlotConfigOption _getParallelPlotConfigOption()
        {
            return this._parallelPlotConfigOption;
        }
        protected IComparer<IView> _createVisualViewOrderComparer()
        {
            return new _VisualViewIndexComparer(this);
        }
        /// <summary>
        /// An existing parallel config is returned unchanged; otherwise a new one is wrapped around
        /// the same option value.
        /// </summary>
        IParallelPlotConfigOption _toParallelPlotConfigOption(IPlotConfigOption configOption)
        {
            if (configOption is IParallelPlotConfigOption)
            {
                return configOption as IParallelPlotConfigOption;
            }
            // Both checks call option() again, so the value must still be present when it is
            // passed to the new config on the next step.
            if (configOption.option().HasValue && configOption.option().Value.@is("parallel"))
            {
                bool? strictModeParameter;
                if (configOption is IOptionStrictMode)
                {
                    strictModeParameter = ((IOptionStrictMode)configOption)._strictMode;
                }
                else
                {
                    // A config without a strict-mode flag passes null, which leaves the choice of
                    // strict mode to the wrapped config.
                    strictModeParameter = default(bool?);
                }
                return new _ParallelPlotConfigOption(configOption.option(), strictModeParameter);
            }
            return null;
        }
        protected void _buildEncodings()
        {
            var valueEncodingDefinitions = new List<IValueEncodingDefinition>();
            var encodingsDefinition = _encodingsDefinition;
            var valueDefinitions = encodingsDefinition._valueEncodingDefinitions;
            // A null or empty source leaves the list empty, so _valueDefinitions ends up as a
            // zero-length array.
            if (valueDefinitions != null && valueDefinitions.Length > 0)
            {
                var valueDefinitions2 = valueDefinitions;
                for (var i = 0; i < valueDefinitions2.Length; ++i)
                {
                    var valueDefinition = valueDefinitions2[i];
                    valueEncodingDefinitions.push(valueDefinition);
                }
            }
            _valueDefinitions = valueEncodingDefinitions.toArray();
            var detailEncodingDefinitions = new List<ISingleDataFieldDetailEncodingDefinition>();
            if (encodingsDefinition._detailEncodingDefinitions != null && encodingsDefinition._detailEncodingDefinitions.Length > 0)
            {
                var detailDefinitions = encodingsDefinition._detailEncodingDefinitions;
                for (var i = 0; i < detailDefinitions.Length; ++i)
                {
                    var detailDefinitionItem = detailDefinitions[i];
                    // Filters by type: for example, three detail encodings of which one is
                    // single-field yield an array of length one.
                    if (detailDefinitionItem is ISingleDataFieldDetailEncodingDefinition)
                    {
                        var detailDefinition = detailDefinitionItem as ISingleDataFieldDetailEncodingDefinition;
                        detailEncodingDefinitions.push(detailDefinition);
                    }
                }
            }
            this._detailDefinitions = detailEncodingDefinitions.toArray();
        }
        public override string _getDataModelType()
        {
            // Parallel plots read flat rows, unlike hierarchical plots, which report "hierarchy".
            return "dataTable";
        }
        public override string _getCoordinateSystemType()
        {
            return this._coordinateSystemType;
        }
    }
}
