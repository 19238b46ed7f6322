/*
 * Wraps a numeric data field so it can be binned under a new output name, and computes the bin
 * boundaries for a value range. The wrapper takes its name and display name from the wrapped
 * field, its encoding name from the option's outputAs, and always reports the number type. toSteps
 * uses explicit bin steps when the option supplies a non-empty array and generated nice ticks
 * otherwise. It returns an empty list when no bin setting exists.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BinNumberDataField: _BaseDataField, IBinDataField
    {
        private readonly INumberDataField _field;
        private readonly IBinTransformOption _option;

        /// <summary>
        /// The base is built from the option's output name and the wrapped field's data source, so
        /// _getName and _getEncodingName can differ: the first is the source field's name, the
        /// second the output name.
        /// </summary>
        public _BinNumberDataField(IBinTransformOption option, INumberDataField field) : base(option.outputAs, field._dataSource)
        {
            _option = option;
            _field = field;
        }

        public override string _getName()
        {
            return _field._getName();
        }

        public override string _getEncodingName()
        {
            return _option.outputAs;
        }

        public override string _getDisplayName()
        {
            return _field._getDisplayName();
        }

        public override string _getDataType()
        {
            return "number";
        }

        public IDataField originalField()
        {
            return _field;
        }

        /// <summary>
        /// Returns an empty list when the option has no bin. When bin exists but its steps are
        /// null, not an array or empty, ten nice ticks over the range are used.
        /// </summary>
        public List<double> toSteps(double minimum, double maximum)
        {
            var bin = _option.bin;
            if(bin!=null)
            {
                var steps = bin.steps;
                if (steps != null)
                {
                    if (Array.isArray(steps))
                    {
                        if(steps.Count>0)
                        {
                            return this.defaultToStep(minimum, maximum, steps);
                        }
                    }
                }

                return this.nicesToSteps(minimum, maximum, 10);
            }

            return new List<double>();
        }

        /// <summary>
        /// Builds boundaries that start at start and rise strictly: after sorting ascending, a
        /// candidate is kept only if it exceeds the last kept value, which drops duplicates and
        /// anything at or below start. For example, start 0, end 100 and candidates [50, 20, 20,
        /// -5] sort to [-5, 20, 20, 50] and give [0, 20, 50, 100].
        /// </summary>
        List<double> defaultToStep(double start, double end, List<double> candidates)
        {
            double maximum = start;
            var values = new List<double>();
            values.push(maximum);

            var steps = new List<double>().concat(candidates);
            steps.sort((x, y) =>
            {
                if (x > y)
                {
                    return 1;
                }
                else if (x < y)
                {
                    return -1;
                }
                return 0;
            });
            foreach (double step in steps)
            {
                if (step > maximum)
                {
                    values.push(step);
                    maximum = step;
                }
            }

            // end is appended only when the last kept value is below it, so a candidate above end
            // stays as the final boundary: candidates [150] with start 0 and end 100 give [0,
            // 150].
            if (maximum < end)
            {
                values.push(end);
            }

            return values;
        }

        List<double> nicesToSteps(double minimum, double maximum, double count = 4)
        {
            var generator = new _NumberTicksGenerator(minimum, maximum, count);
            return generator._ticks();
        }

        /// <summary>
        /// Equal only when the base comparison passes and the other field is also a bin field over
        /// an equal wrapped field; the bin options themselves are not compared here.
        /// </summary>
        public override bool equalsWith(IDataField field)
        {
            if(base.equalsWith(field)!=true)
            {
                return false;
            }

            if (field is _BinNumberDataField)
            {
                var field2 = field as _BinNumberDataField;
                return this._field.equalsWith(field2._field);
            }

            return false;
        }
    }
}
