// Copies kept out of the build, moved unchanged from StaticColor.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Linear gradient given by two endpoints in the stated gradient units, plus an optional angle.
    /// The constructor requires the colour stops to be non-empty and non-decreasing, and the public
    /// setters are private, so nothing outside the class reassigns the fields.
    /// </summary>
    public class _LinearGradientColor : ILinearGradientColor
    {
        private ColorType _type;
        private double _degree;
        private Options.GradientUnits _gradientUnits;
        private double _x1;
        private double _y1;
        private double _x2;
        private double _y2;

        private List<IColorStop> _colorStops;

        /// <summary>
        /// Converts the angle into x1, y1, x2, y2 through _degree2position, places them in
        /// objectBoundingBox units and keeps the angle on the result.
        /// </summary>
        public static ILinearGradientColor _fromDegree(double degree, List<IColorStop> colorStops)
        {
            var position = _GradientColorUtility._degree2position(degree);

            return new _LinearGradientColor(Options.GradientUnits.objectBoundingBox, position[0], position[1], position[2], position[3], colorStops, degree);
        }

        /// <summary>
        /// Copies the units, endpoints and angle and pairs them with new stops. The constructor
        /// validates those stops again, so invalid ones throw here as well.
        /// </summary>
        public static _LinearGradientColor _cloneWithColorStops(_LinearGradientColor color, List<IColorStop> colorStops)
        {
            return new _LinearGradientColor(color.gradientUnits, color.x1, color.y1, color.x2, color.y2, colorStops, color.degree);
        }

        public ColorType type
        {
            get => _type;
        }

        public double degree
        {
            get => _degree;
            private set => _degree = value;
        }

        public Options.GradientUnits gradientUnits
        {
            get => _gradientUnits;
            private set => _gradientUnits = value;
        }

        public double x1
        {
            get => _x1;
            private set => _x1 = value;
        }

        public double y1
        {
            get => _y1;
            private set => _y1 = value;
        }

        public double x2
        {
            get => _x2;
            private set => _x2 = value;
        }

        public double y2
        {
            get => _y2;
            private set => _y2 = value;
        }

        public List<IColorStop> colorStops
        {
            get => _colorStops;
            private set => _colorStops = value;
        }

        /// <summary>
        /// When a gradient is built from coordinates without an angle, degree stays NaN.
        /// </summary>
        public _LinearGradientColor(Options.GradientUnits gradientUnits, double x1, double y1, double x2, double y2, List<IColorStop> colorStops, double degree = double.NaN)
        {
            _gradientUnits = gradientUnits;
            _x1 = x1;
            _y1 = y1;
            _x2 = x2;
            _y2 = y2;
            _degree = degree;

            // Each stop must be at least as large as the one before it. For example, 0, 0.5, 0.5,
            // 1 passes because equal values are allowed, while 0, 0.7, 0.3 throws at 0.3. An empty
            // list also throws. A valid list is stored by reference.
            if (colorStops.Count > 0)
            {
                var left = colorStops[0].stop;
                for (var i = 1; i < colorStops.Count; i++)
                {
                    var stop = colorStops[i].stop;

                    if (left > stop)
                    {
                        throw new RuntimeError(ErrorCode._LinearGradientColor_InvalidColorStops, colorStops);
                    }
                    left = stop;
                }
                _colorStops = colorStops;
            }
            else
            {
                throw new RuntimeError(ErrorCode._LinearGradientColor_InvalidColorStops, colorStops);
            }
        }

        /// <summary>
        /// Checks in order: null gives false, the same reference gives true, and another type gives
        /// false. It then compares the units, the four coordinates through the shared number
        /// comparer, and finally the stop lists. The angle is not compared, so gradients that
        /// differ only in degree count as equal.
        /// </summary>
        public bool equalsWith(IColor other)
        {
            if (other == null)
            {
                return false;
            }
            if (this == other)
            {
                return true;
            }
            if (!(other is _LinearGradientColor))
            {
                return false;
            }
            if (this.gradientUnits != (other as _LinearGradientColor).gradientUnits ||
                !_NumberEqualityComparer._numberEqualityComparer._equalsWith(this.x1, (other as _LinearGradientColor).x1) ||
                !_NumberEqualityComparer._numberEqualityComparer._equalsWith(this.y1, (other as _LinearGradientColor).y1) ||
                !_NumberEqualityComparer._numberEqualityComparer._equalsWith(this.x2, (other as _LinearGradientColor).x2) ||
                !_NumberEqualityComparer._numberEqualityComparer._equalsWith(this.y2, (other as _LinearGradientColor).y2))
            {
                return false;
            }
            if (!_ColorStopEqualityComparer._colorStopArrayEqualityComparer._equalsWith(this.colorStops, (other as _LinearGradientColor).colorStops))
            {
                return false;
            }

            return true;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Radial gradient defined by a centre with its radius and a focal point with its radius, with
    /// stops validated exactly as for the linear gradient.
    /// </summary>
    public class _RadialGradientColor : IRadialGradientColor
    {
        private ColorType _type;
        private IPoint _center;
        private double _radius;
        private IPoint _focus;
        private double _focusRadius;
        private List<IColorStop> _colorStops;

        public _RadialGradientColor(IPoint centerPoint, double radius, IPoint focalPoint, double focalPointRadius, List<IColorStop> colorStops)
        {
            type = ColorType.RadialGradient;

            // Same ordering rule as the linear gradient: each stop must be at least the previous
            // one, and an empty list throws.
            if (colorStops.Count > 0)
            {
                var left = colorStops[0].stop;
                for (var i = 1; i < colorStops.Count; i++)
                {
                    var stop = colorStops[i].stop;

                    if (left > stop)
                    {
                        throw new RuntimeError(ErrorCode._LinearGradientColor_InvalidColorStops, colorStops);
                    }
                    left = stop;
                }
                _colorStops = colorStops;
            }
            else
            {
                throw new RuntimeError(ErrorCode._LinearGradientColor_InvalidColorStops, colorStops);
            }

            // The points are assigned only after the stops pass validation, so a constructor that
            // throws has not set them.
            center = centerPoint;
            focus = focalPoint;
            this.radius = radius;
            focusRadius = focalPointRadius;

            // When both radii are zero and the last stop is not transparent, a transparent stop at
            // 1 is appended. Because the list is stored by reference, the caller's list also gains
            // that stop.
            if (radius == 0 && focalPointRadius == 0)
            {
                if (!_NativeColorUtility._isStringColorTransparent(colorStops[colorStops.Count - 1].color))
                {
                    var _addColorStop = new _ColorStop("transparent", 1);
                    this.colorStops.push(_addColorStop);
                }
            }
        }

        public ColorType type
        {
            get => _type;
            private set => _type = value;
        }

        public IPoint center
        {
            get => _center;
            private set => _center = value;
        }

        public double radius
        {
            get => _radius;
            private set => _radius = value;
        }

        public IPoint focus
        {
            get => _focus;
            private set => _focus = value;
        }

        public double focusRadius
        {
            get => _focusRadius;
            private set => _focusRadius = value;
        }

        public List<IColorStop> colorStops
        {
            get => _colorStops;
            private set => _colorStops = value;
        }

        /// <summary>
        /// Compares the centre and focus through their own equalsWith, compares both radii with
        /// exact equality rather than the number comparer used by the linear gradient, and then
        /// compares the stop lists.
        /// </summary>
        public bool equalsWith(IColor other)
        {
            if (other == null)
            {
                return false;
            }
            if (this == other)
            {
                return true;
            }
            if (!(other is _RadialGradientColor))
            {
                return false;
            }
            if (!center.equalsWith((other as _RadialGradientColor).center) ||
                !focus.equalsWith((other as _RadialGradientColor).focus) ||
                radius != (other as _RadialGradientColor).radius ||
                focusRadius != (other as _RadialGradientColor).focusRadius)
            {
                return false;
            }
            if (!_ColorStopEqualityComparer._colorStopArrayEqualityComparer._equalsWith(colorStops, (other as _RadialGradientColor).colorStops))
            {
                return false;
            }

            return true;
        }
    }
}
