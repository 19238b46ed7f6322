/*
 * Copies a border radius option. A source that can clone itself does so. Any other implementation
 * is rebuilt into a new _BorderRadiusOption from its strict mode, raw option data and the
 * horizontal and vertical radius values. The radius values go through the value clone maker rather
 * than being assigned directly.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    public class _BorderRadiusOptionCloneMaker : ICloneMaker<IBorderRadiusOption>
    {
        public IBorderRadiusOption _cloneOf(IBorderRadiusOption other)
        {
            if (other is ICloneable<IBorderRadiusOption> icloneable)
            {
                return icloneable.clone();
            }
            else
            {
                // Strict mode is carried over only when the source reports it; otherwise null is
                // passed.
                var _borderRadiusOption = new _BorderRadiusOption(strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
                _borderRadiusOption._setOption(other.option());
                // A null radius stays null instead of being handed to the value clone maker.
                _borderRadiusOption.horizontalRadius = other.horizontalRadius == null ? null : _BorderRadiusValueOptionCloneMaker._borderRadiusValueOptionCloneMaker._cloneOf(other.horizontalRadius);
                _borderRadiusOption.verticalRadius = other.verticalRadius == null ? null : _BorderRadiusValueOptionCloneMaker._borderRadiusValueOptionCloneMaker._cloneOf(other.verticalRadius);
                return _borderRadiusOption;
            } 
        }

        /// <summary>
        /// Single shared instance; the class holds no per-instance state.
        /// </summary>
        public static readonly _BorderRadiusOptionCloneMaker _borderRadiusOptionCloneMaker = new _BorderRadiusOptionCloneMaker();
    }
}
