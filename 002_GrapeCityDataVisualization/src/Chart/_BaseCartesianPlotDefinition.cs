/*
 * Cartesian plot definitions pick their encodings builder, plot data builder, coordinate system
 * and view ordering for hover. The coordinate system type follows from the axis mode and from
 * whether mirroring applies. Mirroring needs a category encoding and, in plain cartesian mode,
 * unswapped axes. _HoverViewOrderComparer builds its chain of comparers once, from the
 * definition's hover policy, selection mode and stacking, and orders two views by the first
 * comparer in the chain that tells them apart.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
#pragma warning disable CS0676, CS0252
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeTypeMemberModifiers

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianPlotDefinition<TOwner> :
        _BasePlotDefinition<TOwner, ICartesianEncodingsDefinition>, ICartesianPlotDefinition, IPlotDefinitionWithSupportMirror
        where TOwner : class, ILayoutDefinition
    {
        /// <summary>
        /// Set once in the constructor, and the chain inside it is fixed at that point, so later
        /// option changes do not alter the ordering.
        /// </summary>
        public IComparer<IView> _visualViewOrderComparer { get; private set; }

        public _BaseCartesianPlotDefinition(
            TOwner layoutDefinition,
            IDataSchema schema,
            IPlotOption option,
            ILegendSymbolViewBuilder legendSymbolViewBuilder
        ) : base(
            layoutDefinition,
            schema,
            option,
            legendSymbolViewBuilder,
            new _CartesianLegendAdopter()
        )
        {
            _visualViewOrderComparer = new _HoverViewOrderComparer(this);
        }

        public virtual ICurveSegmentStylePolicy _getCurveSegmentStylePolicy()
        {
            return new _CurveSegmentStylePolicy();
        }

        public virtual bool _getSwapAxes()
        {
            return _plotConfigOption.swapAxes;
        }

        public AxisMode _getAxisMode()
        {
            return _plotConfigOption.axisMode;
        }

        protected override ICartesianEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            // The lists are empty and the single encodings are null, giving a definition with no
            // encodings of any kind.
            return new _CartesianEncodingsDefinition(
                this,
                null,
                new List<ISingleFieldDetailEncodingDefinition>(),
                new List<IValueEncodingDefinition>(),
                null,
                null,
                null,
                null,
                null,
                new List<IAggregateContentEncodingDefinition>(),
                new List<IAggregateContentEncodingDefinition>(),
                new List<IAggregateContentEncodingDefinition>(),
                null
            );
        }

        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(
            IPlotEncodingsOption option
        )
        {
            var builder = new _CartesianEncodingsDefinitionBuilder();

            return builder._buildEncodingsDefinition(this, option);
        }

        protected override IPlotData _createPlotData(
            IDataSource dataSource
        )
        {
            var builder = new _CartesianPlotDataBuilder<_BaseCartesianPlotDefinition<TOwner>>();

            return builder._buildPlotData(this, dataSource);
        }

        public virtual bool _supportMirror()
        {
            // Plain cartesian mode with swapped axes never mirrors, and every other case falls
            // through to the category check. For example, Radial with a category encoding returns
            // true, while Cartesian with swapAxes true returns false even when a category encoding
            // exists.
            var axisMode = _plotConfigOption.axisMode;

            switch (axisMode)
            {
                case AxisMode.Cartesian:
                    // Goes through the virtual _getSwapAxes instead of reading the option, so a
                    // subclass override decides here too.
                    if (_getSwapAxes())
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }

            return _getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition() != null;

        }

        public override string _getCoordinateSystemType()
        {
            var axisMode = _plotConfigOption.axisMode;

            // A mirror system needs both mirror support and a mirror detail encoding; without
            // either one, the matching non-mirror system is chosen.
            if (!_supportMirror() || _getGenericEncodingsDefinition()._getMirrorDetailEncodingDefinition() == null)
            {
                if (axisMode == AxisMode.Cartesian)
                {
                    return "cartesian";
                }

                if (axisMode == AxisMode.Radial)
                {
                    return _RadialCartesianCoordinateSystemDefinition._type;
                }

                // Any axis mode other than Cartesian and Radial maps to the polygonal system.
                return _PolygonalCartesianCoordinateSystemDefinition._type;

            }

            // Example: Radial with a category encoding and a mirror detail encoding gives the
            // mirror radial type, and removing the mirror detail encoding gives the plain radial
            // type.
            if (axisMode == AxisMode.Cartesian)
            {
                return _MirrorXyCartesianCoordinateSystemDefinition._type;
            }

            if (axisMode == AxisMode.Radial)
            {
                return _MirrorRadialCartesianCoordinateSystemDefinition._type;
            }

            return _MirrorPolygonalCartesianCoordinateSystemDefinition._type;

        }

        public override string _getDataModelType()
        {
            return "_CartesianDataModel";
        }
    }

    /// <summary>
    /// Holds at most two comparers: the hover policy's comparer first when present, then exactly
    /// one cartesian ordering as the tie-breaker.
    /// </summary>
    internal class _HoverViewOrderComparer : IComparer<IView>
    {
        private readonly List<IComparer<IView>> _comparers;

        public _HoverViewOrderComparer(ICartesianPlotDefinition definition)
        {
            _comparers = new List<IComparer<IView>>();

            var hoverViewComparer = definition._hoverBehaviorPolicy._visualViewOrderComparer;
            if (hoverViewComparer != null)
            {
                _comparers.push(hoverViewComparer);
            }

            // Any selection mode other than None uses the general cartesian view order. Without
            // selection, stacked grouping uses it as well. All other cases, including having no
            // cluster or stack encoding, fall back to series-first ordering.
            if (definition._getDvConfigOption().selectionMode != SelectionMode.None)
            {
                _comparers.push(_CartesianViewOrderComparer.comparer);
            }
            else
            {
                var clusterDetailEncodingDefinition = definition._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
                if (clusterDetailEncodingDefinition != null && clusterDetailEncodingDefinition._group == Group.Stack)
                {
                    _comparers.push(_CartesianViewOrderComparer.comparer);
                }
                else
                {
                    _comparers.push(_CartesianSeriesFirstOrderComparer.instance);
                }
            }
        }

        /// <summary>
        /// Returns 0 only when every comparer reports a tie; otherwise the sign comes from the
        /// first comparer that differs.
        /// </summary>
        public double _compare(IView a, IView b)
        {
            foreach (var comparer in _comparers)
            {
                var rt = comparer._compare(a, b);
                if (rt != 0)
                {
                    return rt;
                }
            }
            return 0;
        }
    }
}
