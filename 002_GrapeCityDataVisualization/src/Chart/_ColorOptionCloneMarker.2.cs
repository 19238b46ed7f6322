/*
 * Dispatches a color option by its kind (pattern, CSS color, linear or radial gradient) to that
 * kind's shared marker and returns that marker's result.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  public class _ColorOptionCloneMarker : ICloneMaker<IColorOption>
  {
    public IColorOption _cloneOf(IColorOption other)
    {
      // The checks run in this order, so an option that implements several of these interfaces
      // goes to the first match.
      if (other is IPatternOption)
        return _PatternOptionCloneMarker._patternOptionCloneMarker._cloneOf(other as IPatternOption);
      if (other is ICssColorOption)
        return _CssColorOptionCloneMarker._cssColorOptionCloneMarker._cloneOf(other as ICssColorOption);
      if (other is ILinearGradientOption)
        return _LinearGradientOptionCloneMarker._linearGradientOptionCloneMarker._cloneOf(other as ILinearGradientOption);
      if (other is IRadialGradientOption)
        return _RadialGradientOptionCloneMarker._radialGradientOptionCloneMarker._cloneOf(other as IRadialGradientOption);
      // A null option also ends here, because each is-test is false for null.
      throw new OptionError(ErrorCode.OPTION_TYPE_INVALID);
    }

    public static readonly _ColorOptionCloneMarker _colorOptionCloneMarker = new _ColorOptionCloneMarker();
  }
}
