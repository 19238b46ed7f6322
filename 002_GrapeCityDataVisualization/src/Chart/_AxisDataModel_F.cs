/*
 * Axis data model that narrows its dimension lists to a single plot, using the preferred plot
 * order in option.plots. The plain, ordered and hierarchical dimension getters each pass their
 * result through _order_get. That method groups dimensions by plot name and returns the group of
 * the first listed name that has any members. When there is no order, or no listed name matches,
 * the input list comes back unchanged.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    class _AxisDataModel_F : _AxisDataModel, IAxisDataModel, IAxisDimensionListModel
    {
        #region 成员字段
        private List<string> _order;
        #endregion
        public _AxisDataModel_F(List<IAggregateContentEncodingDefinition> definition, ValueScaleType? scaleType, IExcelAxisDataModelArgumentsOption option) : base(definition, scaleType, option)
        {
            // A null option or null plots turns filtering off.
            _order = (option != null) ? option.plots : null;
        }
        #region 成员方法
        private List<IDimension> _order_get(List<IDimension> dimensions)
        {
            if (_order != null)
            {
                // Dimensions whose definition is null or carries no plot name are grouped under a
                // null key.
                var dimensionMap = new _Map<string, List<IDimension>>();
                foreach (var item in dimensions)
                {
                    string plotName = null;
                    var definition = item._getDefinition();
                    // The double negation reduces to an ordinary type check for
                    // IDimensionDefinitionWithPlotName.
                    if (definition != null && !(!(definition is IDimensionDefinitionWithPlotName)))
                    {
                        plotName = ((IDimensionDefinitionWithPlotName)definition)._getPlotName();
                    }

                    var stack = dimensionMap._get(plotName);
                    if (stack != null)
                    {
                        stack.push(item);
                    }
                    else
                    {
                        var s = new List<IDimension>();
                        s.push(item);
                        dimensionMap._set(plotName, s);
                    }
                }

                // The first non-empty group wins. For example, an order of ["b","a"] with
                // dimensions d1(a), d2(b) and d3(b) returns [d2, d3], and d1 is dropped even
                // though "a" is listed.
                foreach (var plotName in _order)
                {
                    var stack = dimensionMap._get(plotName);
                    if (stack != null && stack.Count > 0)
                    {
                        return stack;
                    }
                }
            }
            // An empty order list also ends up here.
            return dimensions;
        }

        public override IReadOnlyList<IDimension> _getDimensions()
        {
            // The filter works on a slice of _dimensions rather than on the field itself.
            return _order_get(_dimensions.slice());
        }

        protected override List<IDimension> _getOrderedDimensions()
        {
            var dimensions = base._getOrderedDimensions();
            return _order_get(dimensions);
        }

        protected override List<IDimension> _getOrderedHierarchicalDimensions()
        {
            var dimensions = base._getOrderedHierarchicalDimensions();
            return _order_get(dimensions);
        }
        #endregion
    }
}
