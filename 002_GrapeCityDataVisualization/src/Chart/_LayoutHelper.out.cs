// Copies kept out of the build, moved unchanged from _LayoutHelper.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Mutable holder for the values used to place one pie label; every setter stores its value as
    /// given, with no checks or unit conversion.
    /// </summary>
    public class _PieLabelInformation
    {
        /// <summary>
        /// Until they are assigned, the numeric fields read as 0 and _size reads as null.
        /// </summary>
        private double _startAngle;
        private double _sweep;
        private double _angle;
        private ISize _size;
        private double _radius;
        private double _offset;

        /// <summary>
        /// Start angle of the label's slice, stored as given.
        /// </summary>
        public double startAngle
        {
            get
            {
                return this._startAngle;
            }
            set
            {
                this._startAngle = value;
            }
        }

        /// <summary>
        /// Angular sweep of the slice, stored as given.
        /// </summary>
        public double sweep
        {
            get
            {
                return this._sweep;
            }
            set
            {
                this._sweep = value;
            }
        }

        /// <summary>
        /// Angle used for the label itself; it is kept separately from startAngle and sweep and is
        /// not computed from them here.
        /// </summary>
        public double angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                this._angle = value;
            }
        }

        /// <summary>
        /// Label size; it stays null until a caller assigns it.
        /// </summary>
        public ISize size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }

        public double radius
        {
            get
            {
                return this._radius;
            }
            set
            {
                this._radius = value;
            }
        }

        public double offset
        {
            get
            {
                return this._offset;
            }
            set
            {
                this._offset = value;
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Outcome of one label-positioning attempt: whether it succeeded, a result code, and whether
    /// another attempt may be made.
    /// </summary>
    public class _PositionLabelResult
    {
        /// <summary>
        /// A new instance reports false, the enum's zero value and false until these are set.
        /// </summary>
        private bool _success;
        private _PositionLabelResultCode _resultCode;
        private bool _canRetry;

        public bool success
        {
            get
            {
                return this._success;
            }
            set
            {
                this._success = value;
            }
        }

        public _PositionLabelResultCode resultCode
        {
            get
            {
                return this._resultCode;
            }
            set
            {
                this._resultCode = value;
            }
        }

        public bool canRetry
        {
            get
            {
                return this._canRetry;
            }
            set
            {
                this._canRetry = value;
            }
        }
    }
}
