/*
 * A mutable width-and-height pair that rejects NaN or non-numeric values when they are assigned.
 * It copies itself through clone and compares by value through equalsWith.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public  class _Size : ISize, ICloneable<ISize>, IEquatable<ISize>, IReadOnlySize
    {
        private double _width;
        private double _height;

        /// <summary>
        /// Both values go through the property setters, so constructing with NaN throws the same
        /// runtime error as a later assignment would.
        /// </summary>
        public _Size(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public double width
        {
            get
            {
                return _width;
            }
            set
            {
                // Negative numbers and infinities get past this check; a throw happens only for
                // NaN or a value whose TypeOf is not "number".
                if (TypeScript.Functions.TypeOf(value) != "number" || TypeScript.Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.Runtime_AssignValueAsWidth, value);
                }
                if (_width != value)
                {
                    _width = value;
                }
            }
        }
        public double height
        {
            get
            {
                return _height;
            }
            set
            {
                if (TypeScript.Functions.TypeOf(value) != "number" || TypeScript.Functions.isNaN(value))
                {
                    throw new RuntimeError(ErrorCode.Runtime_AssignValueAsWidth, value);
                }
                if (_height != value)
                {
                    _height = value;
                }
            }
        }

        public ISize clone()
        {
            return new _Size(width, height);
        }
        /// <summary>
        /// Equality needs exact matches of width and height; a null other gives false.
        /// </summary>
        public bool equalsWith(ISize other)
        {
            if (other == null ||
                width != other.width ||
                height != other.height)
            {
                return false;
            }
            return true;
        }
    }
}
