/*
 * Copies a linear gradient option. A source that implements ICloneable clones itself. Any other
 * source is rebuilt as a new _LinearGradientOption, carrying over its raw option, its strict mode,
 * cloned color stops and its angle.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _LinearGradientOptionCloneMarker : ICloneMaker<ILinearGradientOption>
    {
        public static readonly _LinearGradientOptionCloneMarker _linearGradientOptionCloneMarker = new _LinearGradientOptionCloneMarker();
        public ILinearGradientOption _cloneOf(ILinearGradientOption source)
        {
            if (source is ICloneable<ILinearGradientOption> source1)
            {
                return source1.clone();
            }

            // A source without IOptionStrictMode gives a null strict mode.
            bool? strictMode = (source as IOptionStrictMode)?._strictMode;
            var result = new _LinearGradientOption(null, strictMode);
            result._setOption(source.option());

            if (source.colorStops != null)
            {
                var elems = new List<IColorStopOption>();
                foreach (var v in source.colorStops)
                {
                    // Null stops stay null in their slot, so stop positions in the list are kept.
                    // Every other stop is copied by the color-stop clone maker.
                    elems.push(v == null ? null : _ColorStopOptionCloneMaker._colorStopOptionCloneMaker._cloneOf(v));
                }
                result.colorStops = elems;
            }

            result.angle = source.angle;
            return result;
        }
    }
}
