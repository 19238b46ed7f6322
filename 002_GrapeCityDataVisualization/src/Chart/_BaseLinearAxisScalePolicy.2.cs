/*
 * Computes the value range, tick step and tick positions of a linear chart axis. calculateMinMax
 * and calculateCustomMinMax both lead into _calculateCustomMinMax, which picks one of three
 * private range helpers depending on which custom bounds are present and wraps the result in a
 * _DataDomain. calculateMajorUnit combines calculateExponent with the two nice-value helpers to
 * turn a span and a tick count into a step. calculateNiceMin and calculateNiceMax snap bounds to a
 * step, and calculateTicks lays ticks at steps of a given unit. The class has no fields, so each
 * method works only from its arguments.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
  /** @ignore */
  public class _BaseLinearAxisScalePolicy : ILinearAxisScalePolicy, IAxisScalePolicy, IQueryInterface {
    /// <summary>
    /// Returns a power-of-ten offset that calculateMajorUnit negates; non-positive and NaN input
    /// give 0. For 250, log10 is 2.39 and floor gives 2. Since 250/100 = 2.5 &lt; 10, the exponent
    /// becomes -2+1 = -1, and 250/10^-1 = 2500 fails the second test, so -1 is returned. For 0.05,
    /// ceil(-1.30) = -1 becomes 2, then 0.0005 &lt; 10 lifts it to 3.
    /// </summary>
    private double calculateExponent(double value) {
      var exponent = default(double);
      if (value <= 0 || double.IsNaN(value)) {
        return 0;
      }
      var log = GrapeCity.DataVisualization.TypeScript.Math.log(value) / GrapeCity.DataVisualization.TypeScript.Math.LN10;
      if (log >= 0) {
        exponent = GrapeCity.DataVisualization.TypeScript.Math.floor(log);
      }
      else {
        exponent = GrapeCity.DataVisualization.TypeScript.Math.ceil(log);
      }

      if (value / Math.Pow(10, exponent) < 10) {
        exponent = -exponent + 1;
        if (value / Math.Pow(10, exponent) < 10) {
          exponent += 1;
        }
      }

      return exponent;
    }

    /// <summary>
    /// Rounds the magnitude of value to 1, 2, 2.5, 3 or 10 times 10^exponent; the sign is dropped
    /// and zero comes back unchanged. With round set, the bands are open (below 1.5, 2.5, 3, 3.5).
    /// Otherwise they are 1, 2 or 3 inclusive, and 2.5 is never chosen. Example: value 0.02 with
    /// exponent -3 gives logx 20, above every band, so the result is 10 * 0.001 = 0.01.
    /// </summary>
    private double calculateNiceValue(double value, double exponent, bool round) {
      if (value == 0)
        return value;

      if (value < 0)
        value = -value;

      var logx = value / Math.Pow(10, exponent);

      var m = 10D;
      if (round) {
        if (logx < 1.5) {
          m = 1;
        }
        else if (logx < 2.5) {
          m = 2;
        }
        else if (logx < 3) {
          m = 2.5;
        }
        else if (logx < 3.5) {
          m = 3;
        }
      }
      else if (logx <= 1) {
        m = 1;
      }
      else if (logx <= 2) {
        m = 2;
      }
      else if (logx <= 3) {
        m = 3;
      }

      return m * Math.Pow(10, exponent);
    }

    /// <summary>
    /// Scales value to its leading ratio in [1, 10) and rounds that ratio up to 1, 2, 3 or 10 times
    /// the same power. For example, 0.04 has exponent -2 and ratio 4, giving 10 * 0.01 = 0.1.
    /// Negative input is handled by its magnitude.
    /// </summary>
    private double calculateFloorNiceValue(double value) {
      var ratio = default(double);
      var factor = default(double);

      if (value == 0)
        return value;

      if (value < 0)
        value = -value;

      var exponent = GrapeCity.DataVisualization.TypeScript.Math.floor((GrapeCity.DataVisualization.TypeScript.Math.log(value) / GrapeCity.DataVisualization.TypeScript.Math.LN10));

      factor = 10;
      ratio = value / Math.Pow(10, exponent);
      if (ratio <= 1) {
        factor = 1;
      }
      else if (ratio <= 2) {
        factor = 2;
      }
      else if (ratio <= 3) {
        factor = 3;
      }

      return factor * Math.Pow(10, exponent);
    }

    /// <summary>
    /// Builds [min, max] when only a lower bound is set. A positive customMin that is not below the
    /// data maximum becomes the top of [0, customMin] so the axis still has height; for example,
    /// customMin 5 with actualMax 3 gives [0, 5]. useActualMax keeps the passed max instead of
    /// actualMax.
    /// </summary>
    private List<double> calculateRangeFromCustomMin(double customMin, double actualMax, bool useActualMax, double min, double max) {
      var resultMin = min;
      var resultMax = max;
      if (customMin > 0) {
        if (actualMax <= 0) {
          resultMin = 0;
          resultMax = customMin;
        }
        else if (customMin < actualMax) {
          resultMin = customMin;
          resultMax = useActualMax ? resultMax : actualMax;
        }
        else {
          resultMin = 0;
          resultMax = customMin;
        }
      }
      else if (customMin == 0 && actualMax <= 0) {
        resultMin = -1;
        resultMax = 0;
      }
      else if (actualMax <= customMin && customMin < 0) {
        resultMin = customMin;
        resultMax = 0;
      }
      else {
        resultMin = customMin;
        resultMax = useActualMax ? resultMax : actualMax;
      }

      return new List<double>() {
        resultMin,
        resultMax
      };
    }

    /// <summary>
    /// Mirrors calculateRangeFromCustomMin for an upper bound. A negative customMax at or below the
    /// data minimum yields [customMax, 0], as with customMax -5 and actualMin -2. A positive one at
    /// or below it yields [0, customMax].
    /// </summary>
    private List<double> calculateRangeFromCustomMax(double customMax, double actualMin, bool useActualMin, double min, double max) {
      var resultMin = min;
      var resultMax = max;
      if (customMax < 0) {
        if (actualMin >= 0) {
          resultMin = customMax;
          resultMax = 0;
        }
        else if (customMax > actualMin) {
          resultMin = useActualMin ? resultMin : actualMin;
          resultMax = customMax;
        }
        else {
          resultMin = customMax;
          resultMax = 0;
        }
      }
      else if (customMax == 0 && actualMin >= 0) {
        resultMin = -1;
        resultMax = 0;
      }
      else if (0 < customMax && customMax <= actualMin) {
        resultMin = 0;
        resultMax = customMax;
      }
      else {
        resultMin = useActualMin ? resultMin : actualMin;
        resultMax = customMax;
      }

      return new List<double>() {
        resultMin,
        resultMax
      };
    }

    /// <summary>
    /// Equal bounds would give an empty span, so the range is stretched to zero: 4 and 4 give [0,
    /// 4], -4 and -4 give [-4, 0], and 0 and 0 give [-1, 0]. Unequal bounds pass through unchanged
    /// and are not reordered.
    /// </summary>
    private List<double> calculateRangeFromCustomMinMax(double customMin, double customMax) {
      var resultMin = default(double);
      var resultMax = default(double);
      if (customMin == customMax) {
        if (customMax > 0) {
          resultMin = 0;
          resultMax = customMax;
        }
        else if (customMin < 0) {
          resultMin = customMin;
          resultMax = 0;
        }
        else {
          resultMax = 0;
          resultMin = -1;
        }
      }
      else {
        resultMin = customMin;
        resultMax = customMax;
      }

      return new List<double>() {
        resultMin,
        resultMax
      };
    }

    /** @ignore */
    public virtual IDataDomain calculateMinMax(double? min, double? max, double? customMin = default, double? customMax = default, bool useActualMin = false, bool useActualMax = false) {
      return _calculateCustomMinMax(new _DataDomain(min, max), min, max, customMin, customMax, useActualMin, useActualMax);
    }

    /** @ignore */
    public IDataDomain adjustMinMaxByOrigin(double min, double max, double origin) {
      // Widens the range just enough to include origin, while a NaN origin leaves it as is. For
      // example, [5, 20] with origin 0 becomes [0, 20].
      if (!double.IsNaN(origin)) {
        if (origin < min) {
          min = origin;
        }
        else if (origin > max) {
          max = origin;
        }
      }

      return new _DataDomain(min, max);
    }

    /** @ignore */
    public IDataDomain calculateCustomMinMax(double? min, double? max, double? customMin, double? customMax, bool useActualMin, bool useActualMax) {
      return calculateMinMax(min, max, customMin, customMax, useActualMin, useActualMax);
    }

    /** @ignore */
    protected IDataDomain _calculateCustomMinMax(IDataDomain domain, double? min, double? max, double? customMin, double? customMax, bool useActualMin, bool useActualMax) {

      // Chooses the range helper by which custom bounds are non-null. When exactly one is set,
      // min, max and the matching domain bound must have values, because .Value is read on them.
      // With neither set, the domain bounds replace min and max unless the matching useActual flag
      // is true. Through calculateMinMax, the domain is built from the same min and max.
      if (customMin != null && customMax != null) {
        var range = calculateRangeFromCustomMinMax(customMin.Value, customMax.Value);
        min = range[0];
        max = range[1];
      }
      else if (customMin != null && customMax == null) {
        var range = calculateRangeFromCustomMin(customMin.Value, domain._max.Value, useActualMax, min.Value, max.Value);
        min = range[0];
        max = range[1];
      }
      else if (customMin == null && customMax != null) {
        var range = calculateRangeFromCustomMax(customMax.Value, domain._min.Value, useActualMin, min.Value, max.Value);
        min = range[0];
        max = range[1];
      }
      else {
        if (!useActualMin) {
          min = domain._min.Value;
        }

        if (!useActualMax) {
          max = domain._max.Value;
        }
      }

      return new _DataDomain(min, max);
    }

    /** @ignore */
    public double calculateNiceMax(double max, double majorUnit) {
      // Rounds max up to the next multiple of majorUnit and leaves exact multiples alone: 37 with
      // unit 10 gives floor(3.7) = 3, and 30 != 37, so the result is 40. A zero unit is replaced
      // by 1 so the division is defined.
      if (majorUnit == 0) {
        majorUnit = 1;
      }

      if (GrapeCity.DataVisualization.TypeScript.Math.floor(max / majorUnit) * majorUnit == max) {
        return max;
      }

      return (GrapeCity.DataVisualization.TypeScript.Math.floor(max / majorUnit) + 1) * majorUnit;
    }

    /** @ignore */
    public double calculateNiceMin(double min, double majorUnit) {
      if (majorUnit == 0) {
        majorUnit = 1;
      }

      // Floors toward negative infinity, so -37 with unit 10 gives floor(-3.7) * 10 = -40.
      return GrapeCity.DataVisualization.TypeScript.Math.floor(min / majorUnit) * majorUnit;
    }

    /** @ignore */
    public double calculateMajorUnit(double range, double tickNumber) {
      // Turns a span and a tick count into a step no smaller than range / tickNumber. It first
      // tries twice the raw step rounded, then the raw step with the non-round bands one decade
      // up, then calculateFloorNiceValue. Example: range 250 with 5 ticks gives unit 50 and
      // exponent -1, and calculateNiceValue(100, 1, true) returns 100, which is not below 50, so
      // the step is 100.
      var exponent = calculateExponent(range);

      var unit = range / tickNumber;
      var majorUnit = calculateNiceValue(2 * unit, -exponent, true);
      if (majorUnit < unit) {
        majorUnit = calculateNiceValue(unit, -exponent + 1, false);
      }

      if (majorUnit < unit) {
        majorUnit = calculateFloorNiceValue(unit);
      }

      return majorUnit;
    }

    /** @ignore */
    public virtual List<double> calculateTicks(double? min, double? max, double unit, double precision) {
      // Returns an empty list when either bound is null or NaN, or when min equals max and the
      // range does not include zero.
      var ticks = new List<double>();
      if (min != null && max != null && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(min) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(max)) {
        // Ranges that include zero anchor ticks on 0. The code steps down from 0 while the value
        // is no more than precision below min, reverses that list, then steps up from unit.
        // Example: min -25, max 40, unit 10 and precision 0 give -20, -10, 0, 10, 20, 30, 40.
        if (min <= 0 && max >= 0) {
          var value = 0D;
          while (min - value <= precision) {
            ticks.Add(value);
            var next = value - unit;
            // Stops once subtracting unit no longer changes the value, as with a zero unit or one
            // lost to rounding; otherwise the loop would never end.
            if (next == value) {
              break;
            }

            value = next;
          }

          ticks.Reverse();
          value = unit;
          while (value - max <= precision) {
            ticks.Add(value);
            var next = value + unit;
            if (next == value) {
              break;
            }

            value = next;
          }
        }
        else if (min != max) {
          // Without zero in the range, ticks start exactly at min rather than at a multiple of
          // unit.
          var value = min.Value;
          while (value - max <= precision) {
            ticks.Add(value);
            var next = value + unit;
            if (next == value)
              break;

            value = next;
          }
        }
      }

      return ticks;
    }

    /** @ignore */
    public IDataDomain calculateValueRange(double min, double max) {
      return new _DataDomain(min, max);
    }

    /** @ignore */
    public virtual IQueryInterface queryInterface(string name) {
      // Answers only for the exact name ILinearAxisScalePolicy; any other name gets null.
      if (name == "ILinearAxisScalePolicy") {
        return this;
      }

      return null;
    }
  }
}
