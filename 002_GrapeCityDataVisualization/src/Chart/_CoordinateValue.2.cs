/*
 * Holds a coordinate that is either the special center value or an x,y pair, and answers queries
 * for the coordinate interface. The x and y setters ignore NaN, so a coordinate keeps its last
 * real number. Its text form is either center or x,y.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _CoordinateValue : ICoordinateValue, IQueryInterface
    {
        readonly bool _centerBool;
        double _x;
        double _y;

        /// <summary>
        /// Both coordinates default to NaN, and the setters cannot later turn them back into NaN.
        /// </summary>
        public _CoordinateValue(bool __center, double __x = double.NaN, double __y = double.NaN)
        {
            this._centerBool = __center;
            this._x = __x;
            this._y = __y;
        }

        public double x
        {
            get
            {
                return this._x;
            }

            set
            {
                if (((((Functions.isNaN(value)) ? 1 : 0)) == 0))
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
                if (((((Functions.isNaN(value)) ? 1 : 0)) == 0))
                {
                    this._y = value;
                }
            }
        }

        public bool _center()
        {
            return this._centerBool;
        }

        public string _toString()
        {
            if (this._centerBool)
            {
                return "center";
            }

            // Example: x 3 and y 4 give "3,4", with each number formatted by NumberExtension.
            return String.Concat(NumberExtension.toString(this._x), ",", NumberExtension.toString(this._y));
        }

        public ICoordinateValue _clone()
        {
            if (this._centerBool)
            {
                return new _CoordinateValue((1) != 0,(2),(2));
            }

            return new _CoordinateValue((0) != 0,_x,_y);
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the name coordinate resolves, returning this object; every other name gives
            // null.
            if (name == "coordinate")
            {
                return this;
            }

            return null;
        }
    }
}
