using GrapeCity.DataVisualization.Options;

namespace  GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// Represents the donut attach information.
    /// </summary>
    public class _DonutAttachInfo {
        /// <summary>
        /// Get or Set the center of the donut.
        /// </summary>
        private IPoint _center;
        public IPoint center {
            get {
                return this._center;
            }

            set {
                this._center = value;
            }
        }

        /// <summary>
        /// Get or Set the radius of the donut.
        /// </summary>
        private double _radius;
        public double radius {
            get {
                return this._radius;
            }

            set {
                this._radius = value;
            }
        }

        /// <summary>
        /// Get or Set the inner radius of the donut for donut, gauge, pie.
        /// The inner radius is 0 for pie.
        /// </summary>
        private double _innerRadius;
        public double innerRadius {
            get {
                return this._innerRadius;
            }

            set {
                this._innerRadius = value;
            }
        }

        /// <summary>
        /// Get or Set the start angle of the donut.
        /// </summary>
        private double _startAngle;
        public double startAngle {
            get {
                return this._startAngle;
            }

            set {
                this._startAngle = value;
            }
        }

        /// <summary>
        /// Get or Set the sweep angle of the donut.
        /// </summary>
        private double _sweep;
        public double sweep {
            get {
                return this._sweep;
            }

            set {
                this._sweep = value;
            }
        }

        /// <summary>
        /// Get or set a value indicating whether swap axes.
        /// </summary>
        private bool _swapAxes;
        public bool swapAxes {
            get {
                return this._swapAxes;
            }

            set {
                this._swapAxes = value;
            }
        }

        /// <summary>
        /// Get or set a value indicating whether x axis reversed.
        /// </summary>
        private bool _xReversed;
        public bool xReversed {
            get {
                return this._xReversed;
            }

            set {
                this._xReversed = value;
            }
        }

        /// <summary>
        /// Get or set a value indicating whether y axis reversed.
        /// </summary>
        private bool _yReversed;
        public bool yReversed {
            get {
                return this._yReversed;
            }

            set {
                this._yReversed = value;
            }
        }
    }
}
