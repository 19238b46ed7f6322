/*
 * Presents an optional axis scale through the IAxisScaleModel interface by forwarding each query
 * to whatever scale is currently assigned. The nullable members return null while no scale is set.
 * Padding and base-value members depend on the scale also implementing IPaddingAxisScale or
 * ITimeAxisScale. The padding setters do nothing when it does not. Range, reversal, tick number,
 * ticks and tick models use the scale directly, so a scale must be assigned before they are
 * called; _hasScale reports whether one is.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
  public class _AxisScaleModel : IAxisScaleModel {
    /// <summary>
    /// Every member reads this at call time, so assigning another scale changes all later results
    /// without further setup.
    /// </summary>
    public IAxisScale? _scale { get; set; }

    /// <summary>
    /// Reports the scale's rounded ("nice") lower bound, not the raw data minimum.
    /// </summary>
    public double? _minimum {
      get {
        var scale = this._scale;
        return scale != null ? scale.niceMin() : (double?)null;
      }
    }

    public double? _maximum {
      get {
        var scale = this._scale;
        return scale != null ? scale.niceMax() : (double?)null;
      }
    }

    /// <summary>
    /// The actual units come from the scale, so they reflect whatever the scale derived and not
    /// only configured values.
    /// </summary>
    public double? _majorUnit {
      get {
        var scale = this._scale;
        return scale != null ? scale._getActualMajorUnit() : (double?)null;
      }
    }

    public double? _minorUnit {
      get {
        var scale = this._scale;
        return scale != null ? scale._getActualMinorUnit() : (double?)null;
      }
    }

    /// <summary>
    /// Passes a value through the scale's mapping; the input may itself be null.
    /// </summary>
    public double? _value(double? value) {
      var scale = this._scale;
      return scale != null ? scale.value(value) : (double?)null;
    }

    public double? _getActualValue(double value) {
      var scale = this._scale;
      return scale != null ? scale._getActualValue(value) : (double?)null;
    }

    public double? _getBaseValue() {
      var scale = this._scale;
      // Only time scales have a base value; every other scale kind, and a missing scale, yields
      // null.
      return scale is ITimeAxisScale ? ((ITimeAxisScale)scale!)._getBaseValue() : (double?)null;
    }

    /// <summary>
    /// Requires an assigned scale.
    /// </summary>
    public List<double> _getRange() {
      return _scale._getRange();
    }

    public void _setRange(List<double> value) {
      _scale._setRange(value);
    }

    public void _internalSetRange(List<double> value) {
      _scale._internalSetRange(value);
    }

    public List<double>? _getRangePadding() {
      IAxisScale? scale = this._scale;
      // The flag is 1 when the scale supports padding and 0 otherwise, including when no scale is
      // set.
      int num = scale is IPaddingAxisScale ? 1 : 0;
      if (num != 0)
        return ((IPaddingAxisScale)scale!)._getRangePadding();
      return null;
    }

    public void _setRangePadding(List<double> value) {
      IAxisScale? scale = this._scale;
      int num = scale is IPaddingAxisScale ? 1 : 0;
      if (num == 0)
        return;
      ((IPaddingAxisScale)scale!)._setRangePadding(value);
    }

    public List<double>? _getDomainPadding() {
      IAxisScale? scale = this._scale;
      int num = scale is IPaddingAxisScale ? 1 : 0;
      if (num != 0)
        return ((IPaddingAxisScale)scale!)._getDomainPadding();
      return null;
    }

    public void _setDomainPadding(List<double> value) {
      IAxisScale? scale = this._scale;
      int num = scale is IPaddingAxisScale ? 1 : 0;
      if (num == 0)
        return;
      ((IPaddingAxisScale)scale!)._setDomainPadding(value);
    }

    public bool _getReversed() {
      return _scale._getReversed();
    }

    public void _setReversed(bool value) {
      _scale._setReversed(value);
    }

    public double? _getTickNumber() {
      return _scale._getTickNumber();
    }

    public void _setTickNumber(double? value) {
      _scale._setTickNumber(value);
    }

    /// <summary>
    /// Only the major ticks are returned.
    /// </summary>
    public List<double> _ticks() {
      return _scale._getMajorTicks();
    }

    public bool _hasScale() {
      return _scale != null;
    }

    public List<ITickValueModel> _majorTickValueModels() {
      return _scale._majorTickValueModels();
    }
  }
}
