/*
 * Holds a rotatable annotation's width and height, where the setters accept only positive numbers.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleAnnotation : _RotatableAnnotation
    {
        /// <summary>
        /// The copy gets its own clone of the transform info rather than the same reference.
        /// </summary>
        public override IAnnotation _clone()
        {
            var result = new _RectangleAnnotation();
            if (this._transformInfo != null)
                result._transformInfo = this._transformInfo.clone();

            return result;
        }

        private double _width;
        public double width
        {
            get { return this._width; }
            set
            {
                // NaN, zero and negative values are ignored, so setting width to -5 keeps the old
                // width.
                if(!TypeScript.Functions.isNaN(value) && value > 0)
                    this._width = value;
            }
        }

        private double _height;
        public double height
        {
            get { return this._height; }
            set
            {
                if (!TypeScript.Functions.isNaN(value) && value > 0)
                    this._height = value;
            }
        }

        public _RectangleAnnotation(double? width=null, double? height=null, double? rotateAngle = null) : base(rotateAngle)
        {
            // The constructor writes the fields directly with 0 as the fallback, so unlike the
            // setters it can leave a size of 0.
            this._width = _Utility._toNonNullNumber(width, 0);
            this._height = _Utility._toNonNullNumber(height, 0);
        }
    }
}
