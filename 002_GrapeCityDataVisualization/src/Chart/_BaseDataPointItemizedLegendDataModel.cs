/*
 * Base for itemized legends built from data points, adding a map of point views per data value, a
 * color iterator lookup and a color-only answer to interface queries.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataPointItemizedLegendDataModel<TDefinition> :
        _BaseItemizedLegendDataModel<TDefinition>,
        IDataPointItemizedLegendDataModel, IColorLegend
        where TDefinition : class, ILegendDefinition
    {
        public _Map<DataValueType, List<IPointView>> _dataPointKeysMap { get; private set; }

        public _BaseDataPointItemizedLegendDataModel(TDefinition definition) : base(definition)
        {
            _dataPointKeysMap = new _Map<DataValueType, List<IPointView>>();
        }

        public IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            // The plot definition's iterator takes precedence; the plot area view's iterator is
            // used only when that one is null.
            var it = this._definition._getPlotDefinition()._getColorIterator();
            if (it == null)
            {
                it = plotAreaView._colorIterator;
            }

            return it;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "dataPointItemizedLegend")
            { 
                // Only color legends answer to this name; other legend types, like other names,
                // fall through to the base lookup.
                if(_LegendUtility._isType(this, LegendType.Color))
                {
                    return this;
                }
            }

            return base.queryInterface(name);
        } 
    }

}
