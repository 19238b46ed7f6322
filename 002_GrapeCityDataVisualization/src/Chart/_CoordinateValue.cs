/*
 * Holds a coordinate that is either the "center" marker or an explicit x,y pair. Its setters
 * ignore NaN and keep the previous value, and it answers interface queries only for
 * ICoordinateValue.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CoordinateValue : ICoordinateValue, IQueryInterface
    {
        private readonly bool _isCenter;
        private double _x;
        private double _y;

        /// <summary>
        /// Coordinates default to NaN. For a center value they go unused, since _toString and
        /// _clone check the flag first.
        /// </summary>
        public _CoordinateValue(bool __center, double __x = Double.NaN, double __y = Double.NaN)
        {
            this._isCenter = __center;
            this._x = __x;
            this._y = __y;
        }

        public double x
        {
            get
            {
                return this._x;
            }
            // Assigning NaN is silently ignored, so setting x to NaN after setting it to 5 leaves
            // 5.
            set
            {
                if (!Double.IsNaN(value))
                {
                    this._x = value;
                }
            }
        }
        public double y
        {
            get
            {
                return this._y;
            }
            set
            {
                if (!Double.IsNaN(value))
                {
                    this._y = value;
                }
            }
        }
        public bool _center()
        {
            return this._isCenter;
        }
        public string _toString()
        {
            if (this._isCenter)
            {
                return "center";
            }
            // Example: x 3 and y 4 give "3,4".
            return this._x.toString() + "," + this._y.toString();
        }
        /// <summary>
        /// A center clone drops any stored coordinates and carries NaN instead.
        /// </summary>
        public ICoordinateValue _clone()
        {
            if (this._isCenter)
            {
                return new _CoordinateValue(true, Double.NaN, Double.NaN);
            }
            return new _CoordinateValue(false, this._x, this._y);
        }
        /// <summary>
        /// Only the name "ICoordinateValue" is answered; every other name yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ICoordinateValue")
            {
                return this;
            }
            return null;
        }
    }
}
