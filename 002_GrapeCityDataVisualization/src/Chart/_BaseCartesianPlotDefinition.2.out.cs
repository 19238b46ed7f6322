// Copies kept out of the build, moved unchanged from _BaseCartesianPlotDefinition.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The shared base of cartesian plot definitions. It always hands the base a
    /// _CartesianLegendAdopter, and in its constructor it builds the comparer that the plot view
    /// uses to order drawing.
    /// </summary>
    public abstract class _BaseCartesianPlotDefinition<TOwner> : _BasePlotDefinition<TOwner, ICartesianEncodingsDefinition>, ICartesianPlotDefinition where TOwner : ILayoutDefinition
    {
        public _BaseCartesianPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder) : base(layoutDefinition, schema, option, legendSymbolViewBuilder, new _CartesianLegendAdopter())
        {
            // Runs after the base constructor, because _MyClass reads the hover behavior policy,
            // the DV config option and the encodings of this definition.
            _visualViewOrderComparer = new _MyClass(this);
        }

        /// <summary>
        /// Read by the plot view's _draw to sort its visual views before rendering them.
        /// </summary>
        public IComparer<IView> _visualViewOrderComparer { get; private set; }

        protected override ICartesianEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            // Every list slot gets an empty list and every other slot gets null.
            return new _CartesianEncodingsDefinition(this,null,new List<ISingleFieldDetailEncodingDefinition>(),new List<IValueEncodingDefinition>(),null,null,null,null,null,new List<IAggregateContentEncodingDefinition>(),new List<IAggregateContentEncodingDefinition>(),new List<IAggregateContentEncodingDefinition>(),null);
        }

        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(GrapeCity.DataVisualization.Options.IPlotEncodingsOption option)
        {
            return new _CartesianEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        protected override IPlotData _createPlotData(IDataSource dataSource)
        {
            return new _CartesianPlotDataBuilder<ICartesianPlotDefinition>()._buildPlotData(this, dataSource);
        }

        public Options.AxisMode _getAxisMode()
        {
            return this._plotConfigOption.axisMode;
        }

        /// <summary>
        /// Mirroring is refused for dual and split axis modes and when there is no category
        /// encoding. Category mode also needs swapped axes. For example, category mode with
        /// swapAxes true and a category encoding returns true, while the same settings with
        /// swapAxes false return false.
        /// </summary>
        public virtual bool _supportMirror()
        {
            var axisMode = this._plotConfigOption.axisMode;
            if (axisMode == Options.AxisMode.dual || axisMode == Options.AxisMode.split)
            {
                return false;
            }

            if (this._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition() == null)
            {
                return false;
            }

            if (axisMode == Options.AxisMode.category)
            {
                if (!this._plotConfigOption.swapAxes)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Whether a mirror detail encoding exists picks between the plain and mirror families.
        /// Dual and split map to their own names in each family, and every other axis mode falls to
        /// category or categoryMirror.
        /// </summary>
        public override string _getCoordinateSystemType()
        {
            var axisMode = this._plotConfigOption.axisMode;
            if (this._getGenericEncodingsDefinition()._getMirrorDetailEncodingDefinition() == null)
            {
                if (axisMode == Options.AxisMode.dual)
                {
                    return _PlotTypes.dual;
                }

                if (axisMode == Options.AxisMode.split)
                {
                    return _PlotTypes.split;
                }

                return _PlotTypes.category;
            }

            if (axisMode == Options.AxisMode.dual)
            {
                return _PlotTypes.dualMirror;
            }

            if (axisMode == Options.AxisMode.split)
            {
                return _PlotTypes.splitMirror;
            }

            return _PlotTypes.categoryMirror;
        }

        public override string _getDataModelType()
        {
            return _PlotTypes.cartesian;
        }
    }

    /// <summary>
    /// Chains comparers in a fixed order. The hover policy's comparer comes first when there is
    /// one, followed by exactly one ordering comparer chosen from the selection mode and the
    /// cluster or stack group mode.
    /// </summary>
    class _MyClass : IComparer<IView>
    {
        private List<IComparer<IView>> _comparers = new List<IComparer<IView>>();
        public _MyClass(ICartesianPlotDefinition plotDefinition)
        {

            if (plotDefinition._hoverBehaviorPolicy._visualViewOrderComparer != null)
            {
                _comparers.push(plotDefinition._hoverBehaviorPolicy._visualViewOrderComparer);
            }

            // With any selection mode, series view order is used and no further choice is made.
            if (plotDefinition._getDvConfigOption().selectionMode != Options.SelectionMode.None)
            {
                _comparers.push(_CartesianSeriesViewOrderComparer.instance);
                return;
            }

            var clusterOrStackDetailEncodingDefinition = plotDefinition._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
            if (clusterOrStackDetailEncodingDefinition != null)
            {
                // Box plot grouping also uses series view order.
                if (clusterOrStackDetailEncodingDefinition._group == Options.GroupMode.boxPlot)
                {
                    _comparers.push(_CartesianSeriesViewOrderComparer.instance);
                    return;
                }
            }

            // All other cases fall to the series-first order.
            _comparers.push(_CartesianSeriesFirstOrderComparer.instance);
        }

        /// <summary>
        /// The first non-zero result wins, and 0 means every comparer tied. For example, if the
        /// hover comparer gives 0 and the series comparer gives -1, the result is -1.
        /// </summary>
        public double _compare(IView a, IView b)
        {

            foreach (var comparer in _comparers)
            {
                var result = comparer._compare(a, b);
                if (result!=0)
                {
                    return result;
                }
            }

            return 0;
        }
    }
}
