// Copies kept out of the build, moved unchanged from Axis.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Models;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Time scale policy that is also its own builder, shared through one static instance.
    /// </summary>
    public class _TimeAxisScalePolicy : _BaseTimeAxisScalePolicy, IAxisScalePolicyBuilder
    {
        public static readonly _TimeAxisScalePolicy _timeAxisScalePolicy = new _TimeAxisScalePolicy();
        /// <summary>
        /// Returns this instance for the Time scale type and null for any other type. The owner
        /// argument is not read.
        /// </summary>
        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if (scaleType == ValueScaleType.Time)
                return this;
            return null;
        }

        /// <summary>
        /// Answers the builder interface name with itself and hands every other name to the base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IAxisScalePolicyBuilder")
                return this;
            return base.queryInterface(name);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _LogAxisScaleBuilder : IAxisScaleBuilder
    {
        /// <summary>
        /// Shared instance; only the min and max readers of this builder appear here.
        /// </summary>
        public static readonly _LogAxisScaleBuilder defaultLogAxisScaleBuilder = new _LogAxisScaleBuilder();

        /// <summary>
        /// Returns option.min.value only when min is set and its type is unset or Value. A min of
        /// any other range type, or no min at all, gives null.
        /// </summary>
        double? minValue(IAxisOption option)
        {
            double? v = null;
            if (option.min != null)
            {
                if (option.min.type == null ||
                    option.min.type == AxisRangeType.Value)
                {
                    v = option.min.value;
                }
            }
            return v;
        }
        /// <summary>
        /// Same rule as minValue, applied to option.max.
        /// </summary>
        double? maxValue(IAxisOption option)
        {
            double? v = null;
            if (option.max != null)
            {
                if (option.max.type == null ||
                    option.max.type == AxisRangeType.Value)
                {
                    v = option.max.value;
                }
            }
            return v;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _OrdinalAxisScaleBuilder : IAxisScaleBuilder
    {
        /// <summary>
        /// Shared instance; its min and max readers repeat the log builder's rules.
        /// </summary>
        public static readonly _OrdinalAxisScaleBuilder defaultOrdinalAxisScaleBuilder = new _OrdinalAxisScaleBuilder();

        /// <summary>
        /// Returns option.min.value only when min is set and its type is null or Value, and null
        /// otherwise.
        /// </summary>
        double? minValue(IAxisOption option)
        {
            double? v = null;
            if (option.min != null)
            {
                if (option.min.type == null ||
                    option.min.type == AxisRangeType.Value)
                {
                    v = option.min.value;
                }
            }
            return v;
        }
        /// <summary>
        /// Returns option.max.value under the same rule that minValue applies to min.
        /// </summary>
        double? maxValue(IAxisOption option)
        {
            double? v = null;
            if (option.max != null)
            {
                if (option.max.type == null ||
                    option.max.type == AxisRangeType.Value)
                {
                    v = option.max.value;
                }
            }
            return v;
        }
    }
}
