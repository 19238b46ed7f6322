/*
 * Abstract base for Cartesian chart points that keeps a point's plot, group, x value, y values and
 * detail value. The constructor stores these, then calls _generateValues and then _generateItem,
 * so subclass overrides run before the subclass's own constructor body. Subclasses read their y
 * values in the first step and record field-to-raw-value pairs in the item in the second. When the
 * point's filtered state changes, its x and y values are removed from or added back to the group's
 * dimensions.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _ValuePointDataModel : _PointDataModel, ICartesianPointDataModel
    {
        private readonly ICartesianPlotDataModel _plotModel;
        private readonly ICartesianGroupDataModel _groupModel;

        private readonly IDetailValue _detailVal;
        private readonly IDimensionValue _xVal;
        private readonly List<IDimensionValue> _yVals;

        /// <summary>
        /// Assigned after construction through _setSeries and null until then.
        /// </summary>
        private ICartesianSeriesDataModel _series;

        /// <summary>
        /// The single number each subclass derives from its y values.
        /// </summary>
        public abstract double? _value();

        public ICartesianPlotDataModel _plot()
        {
            return this._plotModel;
        }

        public ICartesianSeriesDataModel _getSeries()
        {
            return this._series;
        }

        public void _setSeries(ICartesianSeriesDataModel value)
        {
            this._series = value;
        }


        public ICartesianGroupDataModel _group()
        {
            return this._groupModel;
        }

        public IDimensionValue _xValue()
        {
            return this._xVal;
        }

        public List<IDimensionValue> _yValues()
        {
            return this._yVals;
        }

        public IDetailValue _detailValue()
        {
            return this._detailVal;
        }

        public DataValueType detail
        {
            get
            {
                // Null when the point has no detail value.
                return this._detailVal != null ? this._detailVal._key() : null;
            }
        }

        public _ValuePointDataModel(
            ICartesianPlotDataModel plot,
            ICartesianGroupDataModel group,
            IDataSlices dataSlices,
            IDimensionValue xValue,
            List<IDimensionValue> yValues,
            IDetailValue detailValue,
            _Map<string, DataValueType> aggregateValues = null)
            : base(dataSlices, null, aggregateValues)
        {
            this._plotModel = plot;
            this._groupModel = group;
            this._xVal = xValue;

            this._yVals = yValues;

            this._detailVal = detailValue;

            // Values must be generated first, because subclass item overrides read the dimension
            // values found there.
            this._generateValues();

            this._generateItem();
        }

        /// <summary>
        /// Filtering removes the x value from the group's x dimension and every y value from its y
        /// dimension; unfiltering adds them back.
        /// </summary>
        protected override void _onFilteredChanged(bool filtered)
        {
            var groupXVal = this._group()._x();
            this._updateDimension(groupXVal, this._xVal, filtered);

            var groupYVal = this._group()._y();

            foreach (var yVal in this._yValues())
            {
                this._updateDimension(groupYVal, yVal, filtered);
            }
        }

        private void _updateDimension(IDimension dim, IDimensionValue val, bool filtered)
        {
            // Only dimensions that have an encoding definition and a scale type other than Linear
            // keep individual values; other dimensions are left unchanged.
            if (dim._getDefinition()._getEncodingDefinition() != null)
            {
                if (dim._getDefinition()._getDefaultScaleType() != ValueScaleType.Linear)
                {
                    if (filtered)
                    {
                        dim._removeValue(val);
                    }
                    else
                    {
                        dim._addValue(val);
                    }
                }
            }
        }

        protected virtual void _generateValues()
        {
        }

        /// <summary>
        /// Does nothing without an x value. With a category encoding, the x raw value goes under
        /// that encoding's first field name. Otherwise it goes under the x field of each XY-style
        /// value encoding that has one.
        /// </summary>
        protected virtual void _generateItem()
        {
            if (this._xVal != null)
            {
                var plotDefinition = this._plot()._cartesianPlotDefinition();
                var yValueDefinitions = plotDefinition._getGenericEncodingsDefinition()._getValueEncodingDefinitions();
                var xCategoryDefinition = plotDefinition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
                if (xCategoryDefinition != null)
                {
                    // Only the first field of a hierarchical category is used as the key.
                    var xDataFieldName = xCategoryDefinition._dataFieldDefinitions.get(0)._getDataField()._name;
                    this._item().set(xDataFieldName, this._xVal.rawValue);
                }
                else
                {
                    if (yValueDefinitions != null)
                    {
                        if (yValueDefinitions.Length > 0)
                        {
                            // If several encodings share the same x field name, each writes the
                            // same x raw value to it.
                            foreach (var yValueDefinition in yValueDefinitions)
                            {
                                if (yValueDefinition is IXyStyleValueEncodingDefinition)
                                {
                                    var xFieldEncodingDefinition = (yValueDefinition as IXyStyleValueEncodingDefinition)._getXFieldEncodingDefinition();
                                    if (xFieldEncodingDefinition != null)
                                    {
                                        var xDataFieldName = xFieldEncodingDefinition._getXDataFieldDefinition()._getDataField()._name;
                                        this._item().set(xDataFieldName, this._xVal.rawValue);
                                    }

                                }
                            }
                        }
                    }

                }
            }
        }
    };
}
