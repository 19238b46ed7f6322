/*
 * Holds a transform as five numbers (rotation, x and y scale, x and y skew) that start at identity
 * values of 0, 1, 1, 0 and 0. init resets them, assign and clone copy all five from another matrix
 * transform, lerp blends two transforms value by value, and equalsWith compares them exactly. Skew
 * has no setter, so it changes only through init, assign or lerp.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MatrixTransformInfo : IMatrixTransformInfo
    {
        public virtual void init()
        {
            _rotation = 0;
            _scaleX = 1;
            _scaleY = 1;
            _skewX = 0;
            _skewY = 0;
        }

        public virtual void assign(ITransformInfo info)
        {
            // The argument must implement IMatrixTransformInfo, since its getters are called on
            // the cast result without a null check.
            var that = info as IMatrixTransformInfo;
            this._rotation = that._getRotation();
            this._scaleX = that._getScaleX();
            this._scaleY = that._getScaleY();
            this._skewX = that._getSkewX();
            this._skewY = that._getSkewY();
        }

        /// <summary>
        /// Both ends must be matrix transforms; each of the five values is blended separately by
        /// Utils.lerp with the same t.
        /// </summary>
        public virtual void lerp(ITransformInfo start, ITransformInfo end, double t)
        {
            var info1 = start as IMatrixTransformInfo;
            var info2 = end as IMatrixTransformInfo;
            this._rotation = Utils.lerp(info1._getRotation(), info2._getRotation(), t);
            this._scaleX = Utils.lerp(info1._getScaleX(), info2._getScaleX(), t);
            this._scaleY = Utils.lerp(info1._getScaleY(), info2._getScaleY(), t);
            this._skewX = Utils.lerp(info1._getSkewX(), info2._getSkewX(), t);
            this._skewY = Utils.lerp(info1._getSkewY(), info2._getSkewY(), t);
        }

        public virtual bool equalsWith(ITransformInfo other)
        {
            if (other is IMatrixTransformInfo)
            {
                var _other = other as IMatrixTransformInfo;
                // Exact floating-point equality, so two transforms that differ by rounding compare
                // unequal.
                return (_rotation == _other._getRotation())
                  && (_scaleX == _other._getScaleX())
                  && (_scaleY == _other._getScaleY())
                  && (_skewX == _other._getSkewX())
                  && (_skewY == _other._getSkewY());
            }
            // Any transform that is not a matrix transform is never equal.
            return false;
        }

        double _rotation = 0;
        public double _getRotation()
        {
            return _rotation;
        }
        public void _setRotation(double value)
        {
            _rotation = value;
        }
        //scale

        double _scaleX = 1;
        public double _getScaleX()
        {
            return _scaleX;
        }
        public void _setScaleX(double value)
        {
            _scaleX = value;
        }

        double _scaleY = 1;
        public double _getScaleY()
        {
            return _scaleY;
        }
        public void _setScaleY(double value)
        {
            _scaleY = value;
        }

        double _skewX = 0;
        public double _getSkewX()
        {
            return _skewX;
        }

        double _skewY = 0;
        public double _getSkewY()
        {
            return _skewY;
        }

        public virtual ITransformInfo clone()
        {
            var result = new _MatrixTransformInfo();
            // Copying through assign gives the clone the same five values, and later edits to
            // either object leave the other unchanged.
            result.assign(this);
            return result;
        }
    }
}
