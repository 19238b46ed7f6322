/*
 * Mutable width-and-height pair whose setters reject values that Functions.TypeOf does not report
 * as "number" or that Functions.isNaN reports as NaN. The constructor assigns through these
 * setters, so the same check applies to every value stored in _Size.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    ///Size类
    public class _Size : ISize
    {
        private double _width;
        private double _height;
        public _Size(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public double width
        {
            get
            {
                return this._width;
            }
            set
            {
                // A bad value throws RuntimeError with ErrorCode.Sizeisnotnumber and the value as
                // its argument, leaving the old width in place.
                if (Functions.TypeOf(value) != "number" || Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.Sizeisnotnumber, new object[] { value });
                }
                if (this._width != value)
                {
                    this._width = value;
                }
            }
        }

        public double height
        {
            get
            {
                return this._height;
            }
            set
            {
                // Same check as the width setter, applied to height.
                if (Functions.TypeOf(value) != "number" || Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.Sizeisnotnumber, new object[] { value });
                }
                if (this._height != value)
                {
                    this._height = value;
                }
            }
        }

        /// <summary>
        /// Goes through the constructor, so the copied values pass the setter checks again.
        /// </summary>
        public ISize clone()
        {
            return new _Size(this.width, this.height);
        }

        /// <summary>
        /// Accepts any ISize and compares width and height exactly; there is no reference shortcut,
        /// and a null argument gives false.
        /// </summary>
        public bool equalsWith(ISize other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.width == other.width
                    && this.height == other.height;
            }
        }
    }
}
