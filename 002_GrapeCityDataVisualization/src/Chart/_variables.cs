/*
 * Defines the gradient and pattern fill values that serve as chart colors: linear and radial
 * gradients built from color stops, and pattern fills that pair a background color with a list of
 * styled paths. Properties on the three color classes have private setters, so their values are
 * fixed once the constructor has run. Both gradient constructors reject an empty stop list or one
 * whose stop values decrease, and they keep the caller's list instead of copying it. Equality is
 * structural through equalsWith, which hands numbers, stops, styles and nested colors to shared
 * comparer singletons. The pattern comparers at the end supply _PatternColor's comparison.
 */
namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Gradient along the line from (x1, y1) to (x2, y2), measured in gradientUnits space. The
    /// angle it was built from, if any, is kept in degree.
    /// </summary>
    public class _LinearGradientColor : ILinearGradientColor, IColor, IEquatable<IColor> {
        private ColorType a;

        public ColorType type {
            get {
                return this.a;
            }
        }

        /// <summary>
        /// Holds NaN when the gradient was built from explicit coordinates instead of through
        /// _fromDegree.
        /// </summary>
        private double b;

        public double degree {
            get {
                return this.b;
            } private set {
                this.b = value;
            }
        }

        /// <summary>
        /// Builds an object-bounding-box gradient from an angle. _degree2position yields the
        /// endpoint values, read in order as x1, y1, x2, y2, and the angle is kept so that degree
        /// reports it afterwards.
        /// </summary>
        public static ILinearGradientColor _fromDegree(double degree, System.Collections.Generic.List<IColorStop> colorStops) {
            var positions = _GradientColorUtility._degree2position(degree);
            return new _LinearGradientColor(GrapeCity.DataVisualization.Options.GradientUnits.ObjectBoundingBox, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(positions, (int)0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(positions, (int)1), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(positions, (int)2), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(positions, (int)3), colorStops, degree);
        }

        /// <summary>
        /// Copies units, endpoints and degree from the given gradient and swaps in new stops. The
        /// new stops pass the constructor's ordering check, so an unsorted list throws here too.
        /// </summary>
        public static _LinearGradientColor _cloneWithColorStops(_LinearGradientColor color, System.Collections.Generic.List<IColorStop> colorStops) {
            return new _LinearGradientColor(color.gradientUnits, color.x1, color.y1, color.x2, color.y2, colorStops, color.degree);
        }

        private GrapeCity.DataVisualization.Options.GradientUnits c;

        public GrapeCity.DataVisualization.Options.GradientUnits gradientUnits {
            get {
                return this.c;
            } private set {
                this.c = value;
            }
        }

        private double d;

        public double x1 {
            get {
                return this.d;
            } private set {
                this.d = value;
            }
        }

        private double e;

        public double y1 {
            get {
                return this.e;
            } private set {
                this.e = value;
            }
        }

        private double f;

        public double x2 {
            get {
                return this.f;
            } private set {
                this.f = value;
            }
        }

        private double g;

        public double y2 {
            get {
                return this.g;
            } private set {
                this.g = value;
            }
        }

        private System.Collections.Generic.List<IColorStop> h;

        public System.Collections.Generic.List<IColorStop> colorStops {
            get {
                return this.h;
            } private set {
                this.h = value;
            }
        }

        /// <summary>
        /// degree defaults to NaN, which marks a gradient defined by coordinates alone. The
        /// properties are assigned before the stop check, but a thrown error means no instance
        /// reaches the caller.
        /// </summary>
        public _LinearGradientColor(GrapeCity.DataVisualization.Options.GradientUnits gradientUnits, double x1, double y1, double x2, double y2, System.Collections.Generic.List<IColorStop> colorStops, double degree = double.NaN) {
            this.gradientUnits = gradientUnits;
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.degree = degree;
            {
                // A gradient needs at least one stop. An empty list raises _InvalidChartOption
                // with the list attached.
                if (colorStops.Count <= 0) {
                    throw new RuntimeError(ErrorCode._InvalidChartOption, colorStops);
                }

                var lastStopValue = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(colorStops, (int)0).stop;
                // Stops must be non-decreasing, and equal neighbours pass. For example, 0, 0.5,
                // 0.5, 1 is accepted, while 0, 0.7, 0.3 fails at index 2 because 0.7 > 0.3.
                for (var i = 1; i < colorStops.Count; i++) {
                    var stopValue = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(colorStops, i).stop;
                    if (lastStopValue > stopValue) {
                        throw new RuntimeError(ErrorCode._InvalidChartOption, colorStops);
                    }

                    lastStopValue = stopValue;
                }
            }
            // The caller's list itself is stored, so later changes to that list show up in this
            // gradient.
            this.colorStops = colorStops;
        }

        /// <summary>
        /// Null is never equal, the same instance always is, and only another _LinearGradientColor
        /// can match. Units must match exactly, the four endpoints go through the shared number
        /// comparer, and the stops go through the stop-array comparer. degree takes no part, so two
        /// gradients with equal endpoints but different recorded angles compare equal.
        /// </summary>
        public bool equalsWith(IColor other) {
            if (other == null) {
                return false;
            }

            if (this == (object)other) {
                return true;
            }

            if (other is _LinearGradientColor) {
                if (gradientUnits == ((object)other as _LinearGradientColor).gradientUnits) {
                    if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(new System.Nullable<double>(x1), new System.Nullable<double>(((object)other as _LinearGradientColor).x1))) {
                        if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(new System.Nullable<double>(y1), new System.Nullable<double>(((object)other as _LinearGradientColor).y1))) {
                            if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(new System.Nullable<double>(x2), new System.Nullable<double>(((object)other as _LinearGradientColor).x2))) {
                                if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(new System.Nullable<double>(y2), new System.Nullable<double>(((object)other as _LinearGradientColor).y2))) {
                                    return _ColorStopEqualityComparer._colorStopArrayEqualityComparer._equalsWith(colorStops, ((object)other as _LinearGradientColor).colorStops);
                                }
                            }
                        }
                    }
                }

                return false;
            }

            return false;
        }
    }

    /// <summary>
    /// Radial gradient between a center circle (center, radius) and a focal circle (focus,
    /// focusRadius), with type fixed to RadialGradient.
    /// </summary>
    public class _RadialGradientColor : IRadialGradientColor, IColor, IEquatable<IColor> {
        private ColorType a;

        public ColorType type {
            get {
                return this.a;
            } private set {
                this.a = value;
            }
        }

        public _RadialGradientColor(IPoint centerPoint, double radius, IPoint focalPoint, double focalPointRadius, System.Collections.Generic.List<IColorStop> colorStops) {
            type = ColorType.RadialGradient;
            center = centerPoint;
            focus = focalPoint;
            focusRadius = focalPointRadius;
            this.radius = radius;
            {
                // Same stop rules as the linear gradient: there must be at least one stop, and the
                // values must be non-decreasing.
                if (colorStops.Count <= 0) {
                    throw new RuntimeError(ErrorCode._InvalidChartOption, colorStops);
                }

                var lastStopValue = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(colorStops, (int)0).stop;
                for (var i = 1; i < colorStops.Count; i++) {
                    var stopValue = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(colorStops, i).stop;
                    if (lastStopValue > stopValue) {
                        throw new RuntimeError(ErrorCode._InvalidChartOption, colorStops);
                    }

                    lastStopValue = stopValue;
                }
            }
            this.colorStops = colorStops;
            // When both radii are zero and _isStringColorTransparent does not judge the last
            // stop's color transparent, a stop at offset 1 with an empty color string is appended.
            // The list stored above is the caller's own, so the push also adds the extra stop to
            // the list the caller passed in.
            if (radius == 0 && focalPointRadius == 0) {
                if (!(_NativeColorUtility._isStringColorTransparent(GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(colorStops, colorStops.Count - 1).color))) {
                    var colorStop = new _ColorStop("", 1);
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(this.colorStops, colorStop);
                }
            }
        }

        private IPoint b;

        public IPoint center {
            get {
                return this.b;
            } private set {
                this.b = value;
            }
        }

        private double c;

        public double radius {
            get {
                return this.c;
            } private set {
                this.c = value;
            }
        }

        private IPoint d;

        public IPoint focus {
            get {
                return this.d;
            } private set {
                this.d = value;
            }
        }

        private double e;

        public double focusRadius {
            get {
                return this.e;
            } private set {
                this.e = value;
            }
        }

        private System.Collections.Generic.List<IColorStop> f;

        public System.Collections.Generic.List<IColorStop> colorStops {
            get {
                return this.f;
            } private set {
                this.f = value;
            }
        }

        /// <summary>
        /// Follows the same steps as the linear comparison. Here the points use their own
        /// equalsWith, and the radii use plain ==, so a NaN radius on either side makes the
        /// gradients unequal.
        /// </summary>
        public bool equalsWith(IColor other) {
            if (other == null) {
                return false;
            }

            if (this == (object)other) {
                return true;
            }

            if (other is _RadialGradientColor) {
                if (center.equalsWith(((object)other as _RadialGradientColor).center)) {
                    if (focus.equalsWith(((object)other as _RadialGradientColor).focus)) {
                        if (focusRadius == ((object)other as _RadialGradientColor).focusRadius) {
                            if (radius == ((object)other as _RadialGradientColor).radius) {
                                return _ColorStopEqualityComparer._colorStopArrayEqualityComparer._equalsWith(colorStops, ((object)other as _RadialGradientColor).colorStops);
                            }
                        }
                    }
                }

                return false;
            }

            return false;
        }
    }

    /// <summary>
    /// Styled path that forms one element of a pattern fill. Unlike the color classes, its style
    /// and content have public setters and can change after construction.
    /// </summary>
    public class _PathWithStyle : IPathWithStyle, IEquatable<IPathWithStyle> {
        private IStyle a;

        public IStyle style {
            get {
                return this.a;
            } set {
                this.a = value;
            }
        }

        private string b;

        public string content {
            get {
                return this.b;
            } set {
                this.b = value;
            }
        }

        public _PathWithStyle(IStyle style, string content) {
            this.style = style;
            this.content = content;
        }

        /// <summary>
        /// The identity check comes first, and after it a null argument yields false. Styles are
        /// compared through the shared style comparer, and only if they match is content compared
        /// with string ==, which is ordinal and case-sensitive.
        /// </summary>
        public bool equalsWith(IPathWithStyle other) {
            if (this == (object)other) {
                return true;
            }

            if (other != null) {
                {
                    var equalsWith = _StyleEqualityComparer._styleEqualityComparer._equalsWith(style, other.style);
                    if (equalsWith) {
                        return content == other.content;
                    }

                    return false;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Pattern fill made of a background color beneath a list of styled paths, with type fixed to
    /// Pattern. Neither argument is checked, and the list is kept as passed.
    /// </summary>
    public class _PatternColor : IPatternColor, IColor, IEquatable<IColor> {
        private ColorType a;

        public ColorType type {
            get {
                return this.a;
            } private set {
                this.a = value;
            }
        }

        public _PatternColor(IColor backgroundColor, System.Collections.Generic.List<IPathWithStyle> pattern) {
            type = ColorType.Pattern;
            this.pattern = pattern;
            this.backgroundColor = backgroundColor;
        }

        private IColor b;

        public IColor backgroundColor {
            get {
                return this.b;
            } private set {
                this.b = value;
            }
        }

        private System.Collections.Generic.List<IPathWithStyle> c;

        public System.Collections.Generic.List<IPathWithStyle> pattern {
            get {
                return this.c;
            } private set {
                this.c = value;
            }
        }

        /// <summary>
        /// Only another _PatternColor can match. The background colors go through the general color
        /// comparer, and the path lists go through the array comparer built on
        /// _patternWithStyleEqualityComparer below.
        /// </summary>
        public bool equalsWith(IColor other) {
            if (other == null) {
                return false;
            }

            if (this == (object)other) {
                return true;
            }

            if (other is _PatternColor) {
                if (_ColorEqualityComparer._colorEqualityComparer._equalsWith(backgroundColor, ((object)other as _PatternColor).backgroundColor)) {
                    return _PatternWithStyleEqualityComparer._patternWithStyleArrayEqualityComparer._equalsWith(pattern, ((object)other as _PatternColor).pattern);
                }

                return false;
            }

            return false;
        }
    }

    /// <summary>
    /// Adds no members to _ObjectEqualityComparer&lt;IPathWithStyle&gt;. It serves as the element
    /// type for the two shared instances below.
    /// </summary>
    public class _PatternWithStyleEqualityComparer : _ObjectEqualityComparer<IPathWithStyle> {
        public _PatternWithStyleEqualityComparer() {
        }

        public static readonly _PatternWithStyleEqualityComparer _patternWithStyleEqualityComparer = new _PatternWithStyleEqualityComparer();

        /// <summary>
        /// Static fields initialize in textual order, so the element comparer above already exists
        /// when this array comparer is built from it. Placing this line above that field would hand
        /// the array comparer a null element comparer.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IPathWithStyle> _patternWithStyleArrayEqualityComparer = new _ArrayEqualityComparer<IPathWithStyle>(_patternWithStyleEqualityComparer);
    }
}
