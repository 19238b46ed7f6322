/*
 * Holds the width and height of a rotatable rectangle annotation and forwards the rotation angle
 * to the base class.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleAnnotation : _RotatableAnnotation
    {
        private double _width;
        private double _height;

        public override IAnnotation _clone()
        {
            var newObj = new _RectangleAnnotation();
            // The clone gets only the result of _transformInfo.clone(); its width and height stay
            // at 0 from the parameterless constructor.
            if (_transformInfo != null)
                newObj._transformInfo = _transformInfo.clone();

            return newObj;
        }

        public double width
        {
            get
            {
                return _width;
            }
            set
            {
                // NaN, zero and negative values are ignored, leaving the previous size in place.
                if (!Functions.isNaN(value) && value > 0)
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
                if (!Functions.isNaN(value) && value > 0)
                {
                    _height = value;
                }
            }
        }

        public _RectangleAnnotation(double? width = null,
            double? height = null,
            double? rotateAngle = null) : base(rotateAngle)
        {
            // The constructor writes the fields directly, so it accepts the fallback 0 that the
            // setters would reject.
            _width = _Utility._toNonNullNumber(width, 0);
            _height = _Utility._toNonNullNumber(height, 0);
        }
    }
}
