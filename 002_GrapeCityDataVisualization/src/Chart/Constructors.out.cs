/*
 * Models one point of a range bar series in a Cartesian chart. Construction is left entirely to
 * the bar XY point view base, which receives the owner series, the range point data, its index,
 * the layout and the style builder. This class only adds lower and upper bounds read from that
 * data, plus a narrower interface lookup. When the stored data is not a range value model, both
 * bounds come back null instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents 2D-Range chart point.
    /// </summary>
    public class _RangeBarCartesianPointView : _BarXyCartesianPointView, ICartesianRangePointModel, ICartesianPointModel, IPointModel, IViewModel, IModel, IQueryInterface
    {
        public _RangeBarCartesianPointView(ICartesianSeriesView ownerView, IRangeValuePointDataModel data, int index, IQueryInterface pointViewLayout, IPointStyleBuilder pointStyleBuilder) : base(ownerView, data, index, pointViewLayout, pointStyleBuilder)
        {
        }

        /// <summary>
        /// The as-cast yields null when _data is null or is another kind of data model, and the
        /// bound getters turn that into a null bound.
        /// </summary>
        protected IRangeValuePointDataModel _getCartesianRangeValuePointDataModel()
        {
            var data = _data as IRangeValuePointDataModel;
            return data; // :IRangeValuePointDataModel
        }

        public GrapeCity.DataVisualization.Options.DataValueType lower
        {
            get {
                var data = _getCartesianRangeValuePointDataModel();
                if (data != null)
                {
                    return data.lower;
                }

                return null;
            }
        }

        public GrapeCity.DataVisualization.Options.DataValueType upper
        {
            get {
                var data = _getCartesianRangeValuePointDataModel();
                if (data != null)
                {
                    return data.upper;
                }

                return null;
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "")
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
