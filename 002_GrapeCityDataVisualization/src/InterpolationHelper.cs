/// <summary>
/// Blends values between a start and an end state by a progress factor, with null inputs treated as
/// zero. Points and rectangles are built by running each coordinate through Interpolate and passing
/// the results to DrawingFactory. For strings, the numbers in the start string are collected first.
/// Each pattern match in the end string is then replaced in turn by a NumberReplacer, which
/// interpolates from the next start number toward the matched value and formats the result. The
/// replacer's index advances once per match, so start and end numbers are paired by position.
/// </summary>
internal class InterpolationHelper {
    public static double InterpolateValue(System.Nullable<double> from, System.Nullable<double> to, double progress) {
        if (!from.HasValue) {
            from = new System.Nullable<double>(0);
        }
        if (!to.HasValue) {
            to = new System.Nullable<double>(0);
        }
        // For example, from 10, to 20 and progress 0.25 give 10 + (20 - 10) * 0.25 = 12.5; a
        // progress of 0 returns from and 1 returns to.
        return (double)(from + (to - (from)) * progress);
    }
    public static GrapeCity.DataVisualization.Chart.IPoint InterpolatePoint(GrapeCity.DataVisualization.Chart.IReadOnlyPoint from, GrapeCity.DataVisualization.Chart.IReadOnlyPoint to, double progress) {
        return GrapeCity.DataVisualization.Chart.DrawingFactory.buildPoint(Interpolate(new System.Nullable<double>(from.x), new System.Nullable<double>(to.x), progress), Interpolate(new System.Nullable<double>(from.y), new System.Nullable<double>(to.y), progress));
    }
    public static GrapeCity.DataVisualization.Chart.IRectangle InterpolateRectangle(GrapeCity.DataVisualization.Chart.IReadOnlyRectangle from, GrapeCity.DataVisualization.Chart.IReadOnlyRectangle to, double progress) {
        return GrapeCity.DataVisualization.Chart.DrawingFactory.buildRectangle(Interpolate(new System.Nullable<double>(from.left), new System.Nullable<double>(to.left), progress), Interpolate(new System.Nullable<double>(from.top), new System.Nullable<double>(to.top), progress), Interpolate(new System.Nullable<double>(from.width), new System.Nullable<double>(to.width), progress), Interpolate(new System.Nullable<double>(from.height), new System.Nullable<double>(to.height), progress));
    }
    public static string InterpolateNumbersInString(string from, string to, double progress) {
        GrapeCity.DataVisualization.TypeScript.RegExp pattern = default;
        // The replacer carries the start numbers, the progress and a running index across all
        // replace callbacks made for one call.
        InterpolationHelper.NumberReplacer replacer = new InterpolationHelper.NumberReplacer();
        replacer.index = 0;
        replacer.progress = progress;
        pattern = new GrapeCity.DataVisualization.TypeScript.RegExp(dq.j("", 59615), dq.j("", 60148));
        // The start string must yield at least as many numbers as the end string has matches, or
        // the List indexer in Replace throws ArgumentOutOfRangeException.
        replacer.startValues = ExtractNumbers(from);
        return GrapeCity.DataVisualization.TypeScript.StringExtension.replace(to, pattern, new System.Func<string, string, string>(replacer.Replace));
    }
    public static System.Collections.Generic.List<System.Nullable<double>> ExtractNumbers(string text) {
        System.Collections.Generic.List<System.Nullable<double>> numbers = default;
        GrapeCity.DataVisualization.TypeScript.RegExp pattern = new GrapeCity.DataVisualization.TypeScript.RegExp(dq.j("", 61245), dq.j("", 61696));
        numbers = new System.Collections.Generic.List<System.Nullable<double>>();
        GrapeCity.DataVisualization.TypeScript.RegExpArray match = default;
        // The loop ends only when exec returns null, so it relies on exec moving forward through
        // text on each call.
        while ((object)(match = pattern.exec(text)) != null) {
            // Only capture group 1 is parsed; entries that are missing or not numbers are stored
            // as null, which keeps their place so later numbers still pair up by position.
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<System.Nullable<double>>(numbers, new System.Nullable<double>[]{ParseNumber(match[1])});
        }
        return numbers;
    }
    private static double GetDecimalPlaces(double value) {
        int pointIndex = default;
        string text = GrapeCity.DataVisualization.TypeScript.NumberExtension.toString(value);
        pointIndex = GrapeCity.DataVisualization.TypeScript.StringExtension.indexOf(text, dq.j("", 61645));
        if (pointIndex == -1) {
            return 0;
        }
        // Counts the characters after the separator; e.g. text of length 5 with the separator at
        // index 1 gives 5 - 1 - 1 = 3 places.
        return text.Length - pointIndex - 1;
    }
    public static double Interpolate(System.Nullable<double> from, System.Nullable<double> to, double progress) {
        if (!from.HasValue) {
            from = new System.Nullable<double>(0);
        }
        if (!to.HasValue) {
            to = new System.Nullable<double>(0);
        }
        return (double)(from + (to - (from)) * progress);
    }
    /// <summary>
    /// Returns null for null text or for text that converts to NaN; Interpolate then treats that
    /// null as 0.
    /// </summary>
    private static System.Nullable<double> ParseNumber(string text) {
        if (text != null) {
            double number = GrapeCity.DataVisualization.TypeScript.Functions.ToNumber(text);
            if (!GrapeCity.DataVisualization.TypeScript.Functions.isNaN(number)) {
                return new System.Nullable<double>(number);
            }
        }
        return default;
    }
    public InterpolationHelper() {
    }
    private sealed class NumberReplacer {
        public System.Collections.Generic.List<System.Nullable<double>> startValues;
        public int index;
        public double progress;
        public NumberReplacer() {
        }
        internal string Replace(string match, string fraction) {
            System.Collections.Generic.List<System.Nullable<double>> values = this.startValues;
            // Takes the start number at the same position as this match, then advances for the
            // next callback.
            System.Nullable<double> start = values[this.index];
            this.index = this.index + 1;
            if (!start.HasValue) {
                start = new System.Nullable<double>(0);
            }
            double digits;
            // At full progress only the end number's precision is used, so the final text matches
            // the end value's decimals. Before that, the larger of the two precisions is kept;
            // e.g. start 1.5 (one place) and a fraction argument of length 3 (two places) give 2
            // digits.
            if (this.progress == 1) {
                // The fraction argument's length minus one is taken as the decimal count; a null
                // fraction means no decimals.
                digits = fraction == null ? 0 : fraction.Length - 1;
            } else {
                double startDigits = InterpolationHelper.GetDecimalPlaces(start.Value);
                double endDigits = fraction == null ? 0 : fraction.Length - 1;
                digits = startDigits > endDigits ? startDigits : endDigits;
            }
            return GrapeCity.DataVisualization.TypeScript.NumberExtension.toFixed(InterpolationHelper.Interpolate(start, InterpolationHelper.ParseNumber(match), this.progress), new System.Nullable<double>(digits));
        }
    }
}
