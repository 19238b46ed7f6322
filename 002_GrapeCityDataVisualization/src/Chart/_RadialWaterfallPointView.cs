/*
 * Gives a radial bar point view the same waterfall-type state as the polygonal view: a string
 * field that starts at "Normal" and is changed by a rule action or by the waterfallType property.
 * A change made through the property raises the plot area's data-dirty flag. The plain setter
 * method does not raise it. Queries for "IWaterfallPointView" return this view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialWaterfallPointView<TDefinition, TOwnerView, TData> : _BarRadialCartesianPointView<TDefinition, TOwnerView, TData>, IWaterfallPointView
        where TDefinition : class, IWaterfallPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {
        string _waterfallType = "Normal";

        public _RadialWaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout) : base(ownerView, data, index, pointViewLayout)
        {
        }


        protected override void _setRuleActionValue(string property, object value)
        {
            if (property == "waterfallType")
            {
                this.waterfallType = _Utility._anyObjectToString(value);
            }
            else
            {
                base._setRuleActionValue(property, value);
            }
        }

        public void _setWaterfallPointType(string type)
        {
            this._waterfallType = type;
        }

        public virtual string _getWaterfallPointType()
        {
            return this._waterfallType;
        }

        public string waterfallType
        {
            get
            {
                return this._getWaterfallPointType();
            }
            set
            {
                // The comparison uses the overridable getter. In a subclass whose getter returns a
                // fixed type, assigning that same type counts as no change and sets no dirty flag.
                if (this._getWaterfallPointType() != value)
                {
                    this._setWaterfallPointType(value);
                    this._getPlotView()._getLayoutView()._getPlotAreaView()._isDataDirty = true;
                }
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IWaterfallPointView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
