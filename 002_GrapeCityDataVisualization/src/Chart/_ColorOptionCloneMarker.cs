/*
 * Clones a color option by testing its runtime type against the pattern, CSS color, linear
 * gradient and radial gradient interfaces and passing it to the matching singleton cloner. A value
 * matching none of them, null included since is fails on null, raises OptionError.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorOptionCloneMarker : ICloneMaker<IColorOption>
    {
        public static readonly _ColorOptionCloneMarker _colorOptionCloneMarker = new _ColorOptionCloneMarker();

        public IColorOption _cloneOf(IColorOption other)
        {
            // The checks run in this order, so an object implementing several of these interfaces
            // is cloned by the first one that matches.
            if (other is IPatternOption)
            {
                return _PatternOptionCloneMarker._patternOptionCloneMarker._cloneOf((other as IPatternOption));
            }
            if (other is ICssColorOption)
            {
                return _CssColorOptionCloneMarker._cssColorOptionCloneMarker._cloneOf((other as ICssColorOption));
            }
            if (other is ILinearGradientOption)
            {
                return _LinearGradientOptionCloneMarker._linearGradientOptionCloneMarker._cloneOf((other as ILinearGradientOption));
            }
            if (other is IRadialGradientOption)
            {
                return _RadialGradientOptionCloneMarker._radialGradientOptionCloneMarker._cloneOf((other as IRadialGradientOption));
            }
            throw new OptionError(ErrorCode.Options_InvalidOption);
        }
    }
}
