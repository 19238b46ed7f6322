/*
 * Copies CSS color options through one shared instance. A source that can clone itself does so;
 * any other source gets a new option carrying its strict mode, color and option data.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _CssColorOptionCloneMarker : ICloneMaker<ICssColorOption>
    {
        public static readonly _CssColorOptionCloneMarker _cssColorOptionCloneMarker = new _CssColorOptionCloneMarker();
        public ICssColorOption _cloneOf(ICssColorOption source)
        {
            if (source is ICloneable<ICssColorOption> source1)
            {
                return source1.clone();
            }

            bool? strictMode = (source as IOptionStrictMode)?._strictMode;
            var result = new _CssColorOption(null, strictMode, source.color);
            result._setOption(source.option());
            return result;
        }
    }
}
