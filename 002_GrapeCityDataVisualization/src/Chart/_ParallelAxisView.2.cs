/*
 * Axis view for one dimension of a parallel plot, built on a linear scale and owned by a parallel
 * plot view. _initScale derives the scale domain from the dimension's non-null values, lets min
 * and max options override them, then adjusts the lower bound. _format prefers the axis option's
 * format and falls back to the data field's format.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelAxisView : _AxisView, IParallelAxisView1
    {
        private readonly string _styleClass = "gc-parallelaxis";

        private readonly IParallelCategoryValueModel _categoryValue;

        private readonly IDimension _dimension;

        public IParallelCategoryValueModel _getCategoryValue()
        {
            return _categoryValue;
        }

        public IParallelPlotView _parallelPlotView()
        {
            return _owner as IParallelPlotView;
        }

        public override string _format()
        {
            var format = _option().format != null ? _option().format.value : null;
            if (format != null)
            {
                return format;
            }

            // Used when the axis option gives no format, so the data field's own format string
            // applies.
            return _categoryValue._getDataFieldDefinition()._format;
        }

        protected override string _styleClassName()
        {
            return _styleClass;
        }

        public _ParallelAxisView(IParallelPlotView plotView, GrapeCity.DataVisualization.Options.IAxisOption option,
            IParallelCategoryValueModel categoryValue, IDimension dimension)
            : base(plotView, option, new _LinearAxisScale(new _BaseLinearAxisScalePolicy(), null))

        {
            _categoryValue = categoryValue;
            _dimension = dimension;
        }

        public virtual IPoint _toLocation(GrapeCity.DataVisualization.Options.DataValueType value)
        {
            // The base implementation maps no value to a point and returns null; subclasses can
            // override it.
            return null;
        }

        public virtual void _initScale()
        {
            var scale = _scale();
            IDimension dimension = _dimension;
            double? min = null;
            double? max = null;
            if (dimension != null)
            {
                List<double> nums = new List<double>();
                // Only non-null dimension values are collected, so min and max stay null when
                // every value is null or the dimension is empty.
                foreach (var item in dimension._dimensionValues())
                {
                    if (item._value() != null)
                    {
                        nums.push(new[] {item._value().Value});
                    }
                }

                if (nums.Count > 0)
                {
                    min = _Utility._findMinValue(nums);
                    max = _Utility._findMaxValue(nums);
                }
            }

            var optionMin = _option().min;
            if (optionMin != null)
            {
                // An option bound replaces the data-derived one only when its type is 0; other
                // types leave the data value in place.
                if (optionMin.type == 0)
                {
                    min = optionMin.value;
                }
            }

            var optionMax = _option().max;
            if (optionMax != null)
            {
                if (optionMax.type == 0)
                {
                    max = optionMax.value;
                }
            }

            double d1 = max ?? 0;
            double d2 = min ?? 0;
            // A positive minimum is lowered by 5% of the range: with min 10 and max 50, min
            // becomes 10 - (40 * 0.05) = 8. A zero, negative or missing minimum becomes 0 instead.
            if (min > 0)
            {
                min = d2 - ((d1 - d2) * 0.05);
            }
            else
            {
                min = 0;
            }

            // max stays null here when the dimension had no values and no option max applied.
            List<double?> domain = new List<double?>() {min, max};
            scale._setDomain(domain);
        }

        public IDimension _getDimension()
        {
            return _dimension;
        }
    }
}
