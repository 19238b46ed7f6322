/*
 * Copies a border radius value option that holds four corner values. A source that implements
 * ICloneable for this interface clones itself. Anything else becomes a new
 * _BorderRadiusValueOption with the source's strict mode, its raw option data and a copy of each
 * corner made by the value clone maker. _BorderRadiusOptionCloneMaker calls this for both its
 * horizontal and vertical radius.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Common.Utilities;
using static GrapeCity.DataVisualization.Chart._GlobalFunctions;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.Enterprise.Data.Common;
using GrapeCity.Data;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    public class _BorderRadiusValueOptionCloneMaker : ICloneMaker<IBorderRadiusValueOption>
    {
        public IBorderRadiusValueOption _cloneOf(IBorderRadiusValueOption other)
        {
            if (other is ICloneable<IBorderRadiusValueOption> icloneable)
            {
                return icloneable.clone();
            }
            else
            {
                // _setOption runs before the corner assignments, so the four corner properties are
                // written last.
                var _borderRadiusValueOption = new _BorderRadiusValueOption(_strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
                _borderRadiusValueOption._setOption(other.option());
                // A null corner stays null; only non-null corners are passed to the value clone
                // maker.
                _borderRadiusValueOption.topLeft = other.topLeft == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.topLeft);
                _borderRadiusValueOption.topRight = other.topRight == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.topRight);
                _borderRadiusValueOption.bottomLeft = other.bottomLeft == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.bottomLeft);
                _borderRadiusValueOption.bottomRight = other.bottomRight == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.bottomRight);
                return _borderRadiusValueOption;
            } 
        }
        /// <summary>
        /// Shared stateless instance, used by _BorderRadiusOptionCloneMaker for each radius value.
        /// </summary>
        public static readonly _BorderRadiusValueOptionCloneMaker _borderRadiusValueOptionCloneMaker = new _BorderRadiusValueOptionCloneMaker();
    }
}
